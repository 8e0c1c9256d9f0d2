/*
 * Static helpers over the native engine library declared in the other half of this partial class.
 * Each one turns a native call's StringBuilder buffers and out parameters into managed strings,
 * points and lists, and turns its integer status into a bool or a normalised int. Most calls take
 * an engine handle. The vertex buffer calls (VertexBufferInit, VertexBufferAdd, VertexBufferCount,
 * VertexGetPoint) and the data stream reader take none, so their state is not tied to any engine
 * handle. The polygon factories use a fixed order: initialise the buffer, add every vertex, then
 * ask for a polygon master. FrPolygonBuild then walks a built polygon's loops and writes them back
 * as survey polygons and coordinate entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DalneRex
{
    public partial class Melbelix
    {
        #region Const

        /// <summary>
        /// Equal to Math.PI at double precision.
        /// </summary>
        public const double kPi = 3.141592653589793;

        // Formati preregeo
        public const int ePregeo = 1;
        public const int ePregeoEMP = 2;
        public const int ePregeoPRP = 3;
        public const int ePregeoLib = 4;
        public const int eLw300 = 5;
        public const int eCoordXYZ = 6;
        public const int eWGS84d = 7;
        public const int eEmp = 8;
        public const int ePregeo3SPC = 9;
        public const int ePregeo51FTP = 10;
        public const int ePregeoM31F1 = 11;
        public const int ePregeoSupport = 12;
        public const int ePregeoSUR = 13;

        //Origine poligonale
        public const int dNormal = 1;
        /// <summary>
        /// These values start at 1, so 0 is outside this set; FrPolygonBuild passes either dNormal
        /// or a literal 0 as the second AddVertex argument.
        /// </summary>
        public const int dEstratto = 2;
        public const int dProposta = 3;

        // Nature poligoni
        public const int ePoly = 0;
        public const int eEmpLine = 1;
        public const int eEmpParticella = 2;
        public const int eEmpFabbricato = 3;
        public const int eEmpFabbricatoAnn = 4;
        public const int eEmpForo = 5;
        public const int ePrpParticella = 6;
        public const int ePrpFabbricato = 7;
        public const int ePrpFabbricatoAnn = 8;
        /// <summary>
        /// FrPolygonBuild gives this type to loops whose IsHole returns true; every other loop it
        /// builds keeps ePoly.
        /// </summary>
        public const int ePrpForo = 9;

        // Colori
        public const int CL_NERO = 0;
        public const int CL_ROSSO = 1;
        /// <summary>
        /// Value 2 is not assigned in this colour set, so the codes run 0, 1, 3, 4.
        /// </summary>
        public const int CL_VERDE = 3;
        public const int CL_PUNTO = 4;

        // Tipi di linea
        public const int TL_CONTINUA = 0;
        public const int TL_TRATTEGGIATO = 1;
        public const int TL_PUNTEGGIATO = 2;
        public const int TL_VERTICE = 3;
        public const int TL_DIREZIONE = 4;

        public const int CAD_ENT_POLYLINE = 104;

        /// <summary>
        /// Node-type bit flags, each a distinct power of two, so they can be combined with bitwise
        /// OR. PELVIDOR_PLG is also reused as a 256-character buffer size in this class.
        /// </summary>
        public const int PELVIDOR_ROOT = 0;
        public const int PELVIDOR_SURVEY = 1;
        public const int PELVIDOR_STATION_CEL = 2;
        public const int PELVIDOR_STATION_GPS = 4;
        public const int PELVIDOR_POINT_CEL = 8;
        public const int PELVIDOR_POINT_GPS = 16;
        public const int PELVIDOR_STATION_ALL = 32;
        public const int PELVIDOR_POINT_SQ = 64;
        public const int PELVIDOR_STATION_CRD = 128;
        public const int PELVIDOR_PLG = 256;
        public const int PELVIDOR_POINT_PLG = 512;
        public const int PELVIDOR_STATION_PF = 1024;
        public const int PELVIDOR_POINT_PF = 2048;
        public const int PELVIDOR_COMMENTO = 4096;
        public const int PELVIDOR_RELAZIONE = 8192;
        public const int PELVIDOR_EMP_TEXT = 16384;
        public const int PELVIDOR_EMP_LINE = 32768;
        public const int PELVIDOR_POLIGONALE = 65536;

        /// <summary>
        /// Status codes run from 0 to 16 with 10 unassigned. The wrappers below compare against
        /// literal 0 or 1 instead, and whether 0 means success differs from call to call: OptGet
        /// treats 0 as failure, MeasureGPS treats it as success.
        /// </summary>
        public const int eOk = 0;
        public const int eError = 1;
        public const int eInvalidSubKey = 2;
        public const int eKeyNotFound = 3;
        public const int eOutOfMemory = 4;
        public const int eInvalidValue = 5;
        public const int eValueNotFound = 6;
        public const int eKeyExists = 7;
        public const int eKeyAdded = 8;
        public const int eRegAccessDenied = 9;
        public const int eUnknownError = 11;
        public const int eInvalidInput = 12;
        public const int eFileOpenError = 13;
        public const int ePointExist = 14;
        public const int eStationExist = 15;
        public const int eStationNotExist = 16;

        /// <summary>
        /// Option indexes 0 to 12 form one run; the eOpt group below starts at 200, so the two sets
        /// never overlap.
        /// </summary>
        public const int eOpt_STAZ_RADIUS_CEL = 0;
        public const int eOpt_STAZ_RADIUS_GPS = 1;
        public const int eOpt_POINT_RADIUS_CEL = 2;
        public const int eOpt_POINT_RADIUS_GPS = 3;
        public const int eOpt_STAZ_HTEXT_GPS = 4;
        public const int eOpt_POINT_HTEXT_GPS = 5;
        public const int eOpt_STAZ_HTEXT_CEL = 6;
        public const int eOpt_POINT_HTEXT_CEL = 7;
        public const int eOpt_POINT_HTEXT_PQ = 8;
        public const int eOpt_POINT_HTEXT_PF = 9;
        public const int eOpt_POINT_RADIUS_PF = 10;
        public const int eOpt_EMP_TEXT = 11;
        public const int eOpt_EMP_HTEXT_LABEL = 12;

        public const int eOptRoto = 200;
        public const int eOptPianoQuotato = 201;
        public const int eOptQuota = 202;
        public const int eOptCaposaldo = 203;
        public const int eOptRotoVinc = 204;

        public const int PELVIDOR_ENGINE = 100;

        #endregion


        /// <summary>
        /// Fills an AnError from entry i of the engine's library error list: three text fields go
        /// into S1 to S3 and three numbers into V1 to V3. Each text buffer holds 255 characters.
        /// cErr is created before the call, so it is never null even when nRet reports failure; the
        /// native status is returned as is.
        /// </summary>
        public static int LibErrGet(UIntPtr hHandle, int i, out AnError cErr)
        {
            System.Text.StringBuilder csVal1 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder csVal2 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder csVal3 = new System.Text.StringBuilder(255);
            double X, Y, Z;

            cErr = new AnError();

            int nRet = iLibErrGet(
                                hHandle,
                                i,
                                csVal1, csVal2, csVal3,
                                out X, out Y, out Z);

            cErr.S1 = csVal1.ToString();
            cErr.S2 = csVal2.ToString();
            cErr.S3 = csVal3.ToString();
            cErr.V1 = X;
            cErr.V2 = Y;
            cErr.V3 = Z;

            return nRet;
        }

        /// <summary>
        /// Makes the same native call as the AnError overload but hands back the six values as
        /// separate out parameters; the numeric outs are written directly by the native call.
        /// </summary>
        public static int LibErrGet(UIntPtr hHandle, int i, out string csVal1, out string csVal2, out string csVal3, out double dX, out double dY, out double dZ)
        {
            System.Text.StringBuilder cs1 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder cs2 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder cs3 = new System.Text.StringBuilder(255);

            int nRet = iLibErrGet(hHandle, i, cs1, cs2, cs3, out dX, out dY, out dZ);
            csVal1 = cs1.ToString();
            csVal2 = cs2.ToString();
            csVal3 = cs3.ToString();
            return nRet;
        }

        /// <summary>
        /// Builds a new AnSurvey on each call and binds it to this engine through SetEngine.
        /// </summary>
        public static AnSurvey GetSurvey(UIntPtr hHandle)
        {
            AnSurvey survey = new AnSurvey();
            survey.SetEngine(hHandle);
            return survey;
        }

        /// <summary>
        /// Returns false only when the native status is 0. csVal is set from the 255-character
        /// buffer in both cases, so after a failure it is empty unless the native side wrote into
        /// the buffer.
        /// </summary>
        public static bool OptGetString(UIntPtr hHandle, int nOpt, out string csVal)
        {
            System.Text.StringBuilder cs = new System.Text.StringBuilder(255);

            int nRet = iOptGetString(hHandle, nOpt, cs);
            csVal = cs.ToString();


            if (nRet == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any nonzero native status maps to true; dVal is written by the native call either way.
        /// </summary>
        public static bool OptGet(UIntPtr hHandle, int nOpt, out double dVal)
        {

            int nRet = iOptGet(hHandle, nOpt, out dVal);

            if (nRet == 0)
            {
                return false;
            }
            return true;

        }

        public static UIntPtr EngineCreate()
        {
            return iEngineCreate();
        }

        public static void CoordDicReset(UIntPtr hHandle)
        {
            iEngineCoordDicReset(hHandle);
        }

        /// <summary>
        /// Both overloads copy X, Y and Z into the native vertex buffer one point at a time. No
        /// engine handle is passed, so points added for any engine land in the same buffer.
        /// </summary>
        public static void VertexBufferAdd(AnPoint3d cPoint)
        {
            iTrianglePointAdd(cPoint.X, cPoint.Y, cPoint.Z);
        }

        public static void VertexBufferAdd(AnCoord cPoint)
        {
            iTrianglePointAdd(cPoint.X, cPoint.Y, cPoint.Z);
        }

        /// <summary>
        /// Called before adding vertices by every polygon factory below except the parameterless
        /// FrPolygonCreate.
        /// </summary>
        public static void VertexBufferInit()
        {
            iTriangleInit();
        }

        public static int VertexBufferCount()
        {
            return iTriangleVtxCount();
        }

        /// <summary>
        /// Clears cTriangles, runs the native triangulation on the engine and appends three
        /// AnPoint3d per triangle. The native count is multiplied by three, so n, the value
        /// returned, is a vertex count. Example: 2 triangles give n = 6 and six list entries. A
        /// count of 0 returns at once and leaves the list empty.
        /// </summary>
        public static int fTriangleGetItems(UIntPtr hHandle, List<AnPoint3d> cTriangles)
        {

            cTriangles.Clear();

            int n = iTriangleProcess(hHandle) * 3;

            AnPoint3d p1, p2, p3;
            if (n == 0)
            {
                return 0;
            }
            int ret;

            // The update clause adds 2 and then 1, so i steps by three. With n = 6 it takes 0 and
            // 3 and stops at 6: one native fetch per triangle, with i passed as the index.
            for (int i = 0; i < n; i = i + 2, i++)
            {
                p1 = new AnPoint3d();
                p2 = new AnPoint3d();
                p3 = new AnPoint3d();

                ret = iTriangleGetItems(hHandle, i, out p1.X, out p1.Y, out p1.Z,
                                  out p2.X, out p2.Y, out p2.Z,
                                  out p3.X, out p3.Y, out p3.Z);

                cTriangles.Add(p1);
                cTriangles.Add(p2);
                cTriangles.Add(p3);


            }

            return n;
        }

        /// <summary>
        /// Writes the buffered vertex at nIndex into the caller's existing AnPoint3d; nIndex goes
        /// straight to the native call.
        /// </summary>
        public static void VertexGetPoint(int nIndex, AnPoint3d cPoint)
        {
            iTrianglePointGet(nIndex, out cPoint.X, out cPoint.Y, out cPoint.Z);
        }

        /// <summary>
        /// Appends every buffered vertex, index 0 to VertexBufferCount() − 1, to cPoints without
        /// clearing the list first, so any existing entries stay in front.
        /// </summary>
        public static void VertexGetPoints(List<AnPoint3d> cPoints)
        {
            int n = Melbelix.VertexBufferCount();
            double x, y, z;

            for (int i = 0; i < n; i++)
            {
                Melbelix.iTrianglePointGet(i, out x, out y, out z);

                cPoints.Add(new AnPoint3d(x, y, z));
            }
        }

        /// <summary>
        /// Reads affine pair nIndex: the names go into 50-character buffers and the coordinates
        /// straight into the two caller-owned points. On native 0 it returns 0 with both names
        /// empty, though the points may already have been written. Any other status becomes 1.
        /// </summary>
        public static int AffineGetAt(UIntPtr hHandle, int nIndex, out string csStart, AnPoint2d cStartPoint, out string csDest, AnPoint2d cToPoint)
        {
            csStart = string.Empty;
            csDest = string.Empty;

            System.Text.StringBuilder strBuilderStart = new System.Text.StringBuilder(50);
            System.Text.StringBuilder strBuilderDest = new System.Text.StringBuilder(50);

            int ret = iAffineGetAt(hHandle, nIndex, strBuilderStart, out cStartPoint.X, out cStartPoint.Y, strBuilderDest, out cToPoint.X, out cToPoint.Y);

            if (ret == 0)
                return 0;

            csStart = strBuilderStart.ToString();
            csDest = strBuilderDest.ToString();

            return 1;
        }

        /// <summary>
        /// Binds to the native entry anEngineAffineAdd despite the Set name; each point is passed
        /// as its X and Y values.
        /// </summary>
        public static int AffineSet(UIntPtr hHandle, int nIndex, string csStart, AnPoint2d cStartPoint, string csDest, AnPoint2d cToPoint)
        {
            return iAffineSet(hHandle, nIndex, csStart, cStartPoint.X, cStartPoint.Y, csDest, cToPoint.X, cToPoint.Y);
        }

        /// <summary>
        /// nMode passes through unchanged and the native status is returned as is.
        /// </summary>
        public static int CoordDicSetProcessed(UIntPtr hHandle, string csName, int nMode)
        {
            return iEngineCoordDicSetProcessed(hHandle, csName, nMode);
        }

        public static void CoordRotoSet(UIntPtr hHandle,
                                string csName1, double dX1, double dY1,
                                string csName2, double dX2, double dY2)
        {

            iEngineCoordRotoSet(hHandle,
                         csName1, dX1, dY1,
                         csName2, dX2, dY2);

        }

        /// <summary>
        /// bUpdate is sent as 1 or 0 because the native function takes an int.
        /// </summary>
        public static int CoordDicSet(UIntPtr hHandle, int nType, string csName,
                        double dX, double dY, double dZ, bool bUpdate)
        {
            return iEngineCoordDicSet(hHandle, nType, csName, dX, dY, dZ, bUpdate == true ? 1 : 0);
        }

        public static void GetErrorAt(UIntPtr hHandle, int nIndex, out string csError)
        {
            // A 256-character buffer, sized with PELVIDOR_PLG.
            System.Text.StringBuilder cs = new System.Text.StringBuilder(PELVIDOR_PLG);

            iGetErrorAt(hHandle, nIndex, cs);
            csError = cs.ToString();
        }

        /// <summary>
        /// Native 0 maps to false and anything else to true; the outs are written by the native
        /// call in both cases.
        /// </summary>
        public static bool CoordDicGet(UIntPtr hHandle, String csName, out double dX, out double dY, out double dZ, out int nProcessed)
        {

            int nRet = iEngineCoordDicGet(hHandle, csName, out dX, out dY, out dZ, out nProcessed);

            if (nRet == 0)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Makes the same lookup but writes into the caller's point, and reads nProcessed only to
        /// drop it. FrPolygonCreate and FrPolygonCreateDiv stop on the first vertex name for which
        /// this returns false.
        /// </summary>
        public static bool CoordDicGet(UIntPtr hHandle, String csName, AnPoint3d cPoint)
        {
            int nProcessed = 0;

            int nRet = iEngineCoordDicGet(hHandle, csName, out cPoint.X, out cPoint.Y, out cPoint.Z, out nProcessed);

            if (nRet == 0)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// The mapping is inverted compared with OptGet: native 0 gives 1 and anything else gives
        /// 0.
        /// </summary>
        public static int MeasureGPS(UIntPtr hHandle,
                        AnStationGPS cStazioneGPS,
                        string csPunto,
                        double dX, double dY, double dZ)
        {
            int nRet = iEngineMeasureGPS(hHandle, cStazioneGPS.Handle, csPunto, dX, dY, dZ);
            if (nRet == 0)
            {
                return 1; // ok
            }
            return 0; // fail
        }

        /// <summary>
        /// Uses the same inversion as MeasureGPS; the three outs are written by the native call
        /// whatever it returns.
        /// </summary>
        public static int MeasureGPSGet(UIntPtr hHandle,
                        AnStationGPS cStazioneGPS,
                        double dXin, double dYin, double dZin,
                        out double dX, out double dY, out double dZ)
        {
            int nRet = iEngineMeasureGPSGet(hHandle, cStazioneGPS.Handle, dXin, dYin, dZin, out dX, out dY, out dZ);
            if (nRet == 0)
            {
                return 1; // ok
            }
            return 0; // fail
        }

        /// <summary>
        /// Clears cList, then wraps the native handle of each dictionary entry, index 0 to
        /// CoordDicCount − 1, in a new AnCoord, keeping dictionary order.
        /// </summary>
        public static void GetCoords(UIntPtr hHandle, List<AnCoord> cList)
        {
            cList.Clear();

            int n = Melbelix.CoordDicCount(hHandle);

            for (int i = 0; i < n; i++)
            {
                UIntPtr hHandleC = Melbelix.CoordAt(hHandle, i);
                AnCoord cCoord = new AnCoord(hHandleC);

                cList.Add(cCoord);
            }
        }

        /// <summary>
        /// Reads stream entry nIndex into a 256-character buffer. It takes no engine handle, so it
        /// reads whatever stream the library currently holds. On native 0, csData stays empty.
        /// </summary>
        public static bool DataStreamGet(int nIndex, out string csData)
        {

            csData = string.Empty;
            System.Text.StringBuilder cs = new System.Text.StringBuilder(PELVIDOR_PLG);

            int nRet = iDataStreamGet(nIndex, cs);
            if (nRet == 0)
            {
                return false;
            }

            csData = cs.ToString();

            return true;
        }

        /// <summary>
        /// Searches within dRange of (dX, dY) and succeeds only when the native status is exactly
        /// 1, not merely nonzero. csName is filled from the buffer even on failure, and the nearest
        /// coordinates are written by the native call either way.
        /// </summary>
        public static bool GetPointNear(UIntPtr hHandle, double dX, double dY, double dRange, out string csName, out double dNX, out double dNY, out double dNZ)
        {
            csName = string.Empty;

            System.Text.StringBuilder cs = new System.Text.StringBuilder(PELVIDOR_PLG);
            int nRet = iGetPointNear(hHandle, dX, dY, dRange, cs, out dNX, out dNY, out dNZ);

            csName = cs.ToString();
            if (nRet != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like GetPointNear but includes Z in the search; csDiscard passes through unchanged
        /// to the native call.
        /// </summary>
        public static bool GetPointNear3D(UIntPtr hHandle, string csDiscard, double dX, double dY, double dZ, double dRange,
                                            out string csName, out double dNX, out double dNY, out double dNZ)
        {

            csName = string.Empty;

            System.Text.StringBuilder cs = new System.Text.StringBuilder(PELVIDOR_PLG);

            int nRet = iGetPointNear3D(hHandle, csDiscard, dX, dY, dZ, dRange, cs, out dNX, out dNY, out dNZ);

            csName = cs.ToString();

            if (nRet != 1)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Asks the engine for a name built from csBase and csSuf, returned in a 50-character
        /// buffer; on native 0, csName stays empty. FrPolygonBuild calls it with base "1000" and
        /// suffix "#" for loop points that have no existing point nearby.
        /// </summary>
        public static bool GetNextName(UIntPtr hHandle, string csBase, string csSuf, out string csName)
        {
            csName = string.Empty;
            System.Text.StringBuilder cs = new System.Text.StringBuilder(50);

            int nRet = iGetNextName(hHandle, csBase, csSuf, cs);
            if (nRet == 0)
            {
                return false;
            }

            csName = cs.ToString();


            return true;
        }

        /// <summary>
        /// Zeroes the output point, then delegates to the coordinate overload; the Z it finds goes
        /// into a local and is dropped.
        /// </summary>
        public static bool GetPointNear(UIntPtr hHandle, AnPoint2d cPoint2d, double dRange, out string csName, AnPoint2d dPointOut)
        {
            dPointOut.X = 0;
            dPointOut.Y = 0;
            double dZ = 0;
            return GetPointNear(hHandle, cPoint2d.X, cPoint2d.Y, dRange, out csName, out dPointOut.X, out dPointOut.Y, out dZ);
        }

        /// <summary>
        /// Native 0 means success here, as in MeasureGPS; the three measurement outs are written
        /// whatever the status.
        /// </summary>
        public static bool CelMeasure(UIntPtr hHandle,
                        string csStazione,
                        double dX, double dY, double dZ,
                        out double dAngOriz, out double dDist, out double dAngVert)
        {
            int nRet = iEngineMeasureCEL(hHandle, csStazione, dX, dY, dZ, out dAngOriz, out dDist, out dAngVert);
            if (nRet == 0)
            {
                return true;
            }

            return false; // fail
        }


        public static int CelCreateStaz(UIntPtr hHandle,
                        string csStazione,
                        double dX, double dY, double dZ,
                        string csStazToOrient, double dHStrum)
        {
            return iEngineCreateStazCEL(hHandle,
                                 csStazione,
                                 dX, dY, dZ,
                                 csStazToOrient, dHStrum);
        }

        public static int MoveStation(UIntPtr hHandle, int nType, string csStazione, double dX, double dY, double dZ)
        {
            return iEngineMoveStation(hHandle, nType, csStazione, dX, dY, dZ);
        }

        /// <summary>
        /// Passes the native handles held by the two station wrappers, not the wrappers themselves.
        /// </summary>
        public static int CreateStazGPSFromCEL(UIntPtr hHandle, AnStationCel cStazCel, AnStationGPS cStazioneGps)
        {
            return iEngineCreateStazGPSFromCelerim(hHandle, cStazCel.Handle, cStazioneGps.Handle);
        }

        /// <summary>
        /// Returns null for null input. Otherwise it looks up each vertex name in the engine's
        /// coordinate dictionary and pushes its X, Y, Z into the vertex buffer in polygon order.
        /// The first unknown name returns null and leaves the buffer partly filled.
        /// iPolyMasterCreate takes no arguments, so it is called only after all vertices are
        /// buffered; a zero handle returns null.
        /// </summary>
        public static FrPolygon FrPolygonCreate(UIntPtr hHandle, AnPolygon anPolygon)
        {
            if (anPolygon == null)
            {
                return null;
            }

            List<AnPolygonVertex> cVertices = new List<AnPolygonVertex>();
            anPolygon.GetItems(cVertices);

            VertexBufferInit();

            AnPoint3d cCoord;
            foreach (AnPolygonVertex cVertex in cVertices)
            {
                cCoord = new AnPoint3d();
                if (CoordDicGet(hHandle, cVertex.Name, cCoord) == false)
                {
                    return null;
                }

                VertexBufferAdd(cCoord);
            }

            UIntPtr hMaster = iPolyMasterCreate();
            if (hMaster == UIntPtr.Zero)
            {
                return null;
            }

            FrPolygon cFinPoly = new FrPolygon(hMaster);

            return cFinPoly;
        }

        /// <summary>
        /// Runs the same sequence as FrPolygonCreate but ends with iPolyMasterCreateDiv. anPolygon
        /// must be non-null here, because GetItems is called on it directly.
        /// </summary>
        public static FrPolygon FrPolygonCreateDiv(UIntPtr hHandle, AnPolygon anPolygon)
        {
            List<AnPolygonVertex> cVertices = new List<AnPolygonVertex>();
            anPolygon.GetItems(cVertices);

            VertexBufferInit();

            AnPoint3d cCoord;
            foreach (AnPolygonVertex cVertex in cVertices)
            {
                cCoord = new AnPoint3d();
                if (CoordDicGet(hHandle, cVertex.Name, cCoord) == false)
                {
                    return null;
                }

                VertexBufferAdd(cCoord);
            }

            UIntPtr hMaster = iPolyMasterCreateDiv();
            if (hMaster == UIntPtr.Zero)
            {
                return null;
            }

            FrPolygon cFinPoly = new FrPolygon(hMaster);

            return cFinPoly;
        }

        /// <summary>
        /// Buffers the given points directly, with no dictionary lookup, then calls
        /// iPolyMasterCreateDiv; an empty list still reaches the native create call.
        /// </summary>
        public static FrPolygon FrPolygonCreateDivByCoords(UIntPtr hHandle, List<AnPoint3d> cPoints)
        {
            VertexBufferInit();

            foreach (AnPoint3d cCoord in cPoints)
            {
                VertexBufferAdd(cCoord);
            }

            UIntPtr hMaster = iPolyMasterCreateDiv();
            if (hMaster == UIntPtr.Zero)
            {
                return null;
            }

            FrPolygon cFinPoly = new FrPolygon(hMaster);

            return cFinPoly;
        }

        /// <summary>
        /// Calls iPolyMasterCreate without first initialising or filling the vertex buffer.
        /// </summary>
        public static FrPolygon FrPolygonCreate()
        {
            UIntPtr hMaster = iPolyMasterCreate();
            if (hMaster == UIntPtr.Zero)
            {
                return null;
            }

            FrPolygon cFinPoly = new FrPolygon(hMaster);

            return cFinPoly;
        }

        /// <summary>
        /// Turns each loop of cFrPoly into a new survey polygon, adds it to both cSurvey and
        /// cPolys, and returns the loop count, or 0 when cFrPoly is null. Polygons are named
        /// FrPoly1, FrPoly2 and so on in loop order. Each gets ePoly, or ePrpForo for a hole, and
        /// is given csPartMadre as ParticellaMadre after CalcAreaCatastale. A loop for which
        /// GetLoop returns null still yields a named polygon with no vertices.
        /// </summary>
        public static int FrPolygonBuild(UIntPtr hEngine, String csPartMadre, AnSurvey cSurvey, FrPolygon cFrPoly, int nType, List<AnPolygon> cPolys)
        {

            string strValue;
            AnPoint2d cPoint2d, cPointNear, cPointZero;
            int Crosses;

            string csName;

            if (cFrPoly == null)
                return 0;

            int nOfLoops = cFrPoly.LoopCount();

            for (int i = 0; i < nOfLoops; i++)
            {

                AnPolygon cPolygon = cSurvey.AddPolygon("", nType);
                cPolys.Add(cPolygon);

                cPolygon.Name = "FrPoly" + (i + 1).ToString();

                cPolygon.Type = Melbelix.ePoly;

                FrPolygon cLoop = cFrPoly.GetLoop(i);

                if (cLoop != null)
                {
                    if (cLoop.IsHole() == true)
                    {
                        cPolygon.Type = Melbelix.ePrpForo;
                    }

                    bool bIsHole = cLoop.IsHole();

                    int nOfPoints = cLoop.Count();

                    strValue = "";
                    cPointZero = new AnPoint2d();

                    // Runs nOfPoints + 1 times. The extra pass reuses the first point, captured in
                    // cPointZero at j == 0, so the vertex list ends where it began. For a 4-point
                    // loop, j runs 0 to 4 and j = 4 repeats point 0.
                    for (int j = 0; j < nOfPoints + 1; j++)
                    {
                        cPoint2d = new AnPoint2d();

                        if (j < nOfPoints)
                        {
                            cLoop.GetAt(j, cPoint2d);
                        }
                        else
                        {
                            cPoint2d.X = cPointZero.X;
                            cPoint2d.Y = cPointZero.Y;
                        }

                        if (j == 0)
                        {
                            cPointZero.X = cPoint2d.X;
                            cPointZero.Y = cPoint2d.Y;
                        }

                        cPointNear = new AnPoint2d();

                        // Any existing point within 0.01 of the loop point counts as the same
                        // location. On a hit, that point's name decides the vertex; otherwise a
                        // new point is created in the else branch.
                        if (true == Melbelix.GetPointNear(hEngine, cPoint2d, 0.01, out csName, cPointNear))
                        {

                            // Crosses counts how many of the markers '#', '*' and '%' appear in
                            // the found name, from 0 to 3; only zero versus nonzero matters below.
                            Crosses = 0;

                            if (csName.Contains("#") == true) Crosses++;
                            if (csName.Contains("*") == true) Crosses++;

                            if (csName.Contains("%") == true) Crosses++;

                            // strValue holds the marker of the previous vertex, and is "" before
                            // the first. An unmarked name gets a '*'-suffixed companion, stored in
                            // the coordinate dictionary at the loop point with Z 0, and that
                            // companion becomes the vertex. Its origin is 0 after '%' and dNormal
                            // otherwise. Example: finding "15" after "#" adds "15*" with dNormal
                            // and sets strValue to "*".
                            if (Crosses == 0)
                            {

                                if (strValue == "%")
                                {
                                    cPolygon.AddVertex(csName + "*", 0, 0);
                                }
                                else
                                {
                                    cPolygon.AddVertex(csName + "*", Melbelix.dNormal, 0);
                                }

                                Melbelix.CoordDicSet(hEngine, nType, csName + "*", cPoint2d.X, cPoint2d.Y, 0, false);

                                strValue = "*";
                            }
                            else
                            {
                                // The tests run in this order, so a name holding both '#' and '%'
                                // takes a '#' branch. '#' after '*' gets dNormal; any other '#'
                                // and any '%' get 0; '*' after '%' gets 0; any other '*' gets
                                // dNormal. Every branch except '%' sets strValue to "#", whatever
                                // marker the name had. Example: finding "22*" after "%" adds "22*"
                                // with 0 and sets strValue to "#".
                                if (csName.Contains("#") == true && strValue == "*")
                                {
                                    cPolygon.AddVertex(csName, Melbelix.dNormal, 0);
                                    strValue = "#";
                                }
                                else
                                    if (csName.Contains("#") == true)
                                {
                                    cPolygon.AddVertex(csName, 0, 0);
                                    strValue = "#";
                                }
                                else
                                    if (csName.Contains("%") == true)
                                {
                                    cPolygon.AddVertex(csName, 0, 0);
                                    strValue = "%";
                                }
                                else
                                {
                                    if (csName.Contains("*") == true && strValue == "%")
                                    {
                                        cPolygon.AddVertex(csName, 0, 0);
                                        strValue = "#";
                                    }
                                    else
                                    {
                                        if (csName.Contains("*") == true)
                                        {
                                            cPolygon.AddVertex(csName, Melbelix.dNormal, 0);
                                            strValue = "#";
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No point is nearby, so a fresh name from base "1000" with suffix "#"
                            // is stored at the loop point with Z 0. It is then added as a vertex
                            // with dNormal only when the previous marker was '*'.
                            Melbelix.GetNextName(hEngine, "1000", "#", out csName);

                            Melbelix.CoordDicSet(hEngine, nType, csName, cPoint2d.X, cPoint2d.Y, 0.0, false);

                            if (strValue == "*")
                            {
                                cPolygon.AddVertex(csName, Melbelix.dNormal, 0);
                                strValue = "#";
                            }
                            else
                            {
                                cPolygon.AddVertex(csName, 0, 0);
                                strValue = "#";
                            }

                        }

                    }

                    // Runs after the closing vertex has been added, so the area is computed over
                    // the full ring.
                    cPolygon.CalcAreaCatastale();

                    cPolygon.ParticellaMadre = csPartMadre;
                }

            }

            return nOfLoops;
        }

        /// <summary>
        /// Needs at least two points and otherwise returns null before touching the buffer. The
        /// points go into the vertex buffer, then iPolyMasterCreateFromPoly receives dRadius and
        /// bSide as 1 or 0.
        /// </summary>
        public static FrPolygon FrPolygonCreate(List<AnPoint3d> cCoords, double dRadius, bool bSide)
        {

            if (cCoords.Count < 2)
            {
                return null;
            }

            VertexBufferInit();

            foreach (AnPoint3d cCoord in cCoords)
            {
                VertexBufferAdd(cCoord);
            }

            int bSide1 = bSide == true ? 1 : 0;
            UIntPtr hMaster = iPolyMasterCreateFromPoly(dRadius, bSide1);
            if (hMaster == UIntPtr.Zero)
            {
                return null;
            }

            FrPolygon cFinPoly = new FrPolygon(hMaster);

            return cFinPoly;

        }
    }

}
