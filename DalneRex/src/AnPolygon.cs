/*
 * Wraps a native polygon, held by handle, together with its ordered vertex list, and adds a
 * subclass AnPolygonal that contributes only a constructor. Most members forward to one native
 * export each. String properties read through fixed-size StringBuilder buffers and write plain
 * strings, while Area and Perimetro share one GetGeoData call that returns both values. Vertex
 * access goes by index: GetItems wraps each GetPointAt handle in an AnPolygonVertex, and Closed,
 * GetPoint and GetCoords build on that. IsDividente either compares against another polygon's
 * handle or fills the Melbelix vertex buffer first, and CalcAreaCatastale writes a rounded copy of
 * Area back as ParticellaArea.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace DalneRex
{
    public class AnPolygon : AnObject
    {
        /// <summary>
        /// Held only on this managed object and reached through IdHatch. No native call sees it,
        /// and a new wrapper for the same handle starts again at 0.
        /// </summary>
        private long     m_nIdHatch = 0;

        /// <summary>
        /// Both IsDiv imports return an int that the callers treat as true only when it equals 1.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsDiv", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iIsDiv(UIntPtr hHandle, UIntPtr hHandleDiv, double dTol);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsDivByPoints", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iIsDivByPoints(UIntPtr hHandle, double dTol);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticella", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetParticella(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaMadre", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetParticellaMadre(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void iDeleteContents(UIntPtr hHandle);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iGetPointsCount(UIntPtr hStationPF);
        /// <summary>
        /// Returns a handle to the vertex at nIndex; the callers in this class only ask for indexes
        /// from 0 to count-1.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static UIntPtr GetPointAt(UIntPtr hHandle, int nIndex);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetName(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetArea(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void SetName(UIntPtr hHandle, string csName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticella", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void SetParticella(UIntPtr hHandle, string csName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void SetParticellaArea(UIntPtr hHandle, string csName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetParticellaArea(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaMadre", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void SetParticellaMadre(UIntPtr hHandle, string csName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaMadrePrp", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void GetParticellaMadrePrp(UIntPtr hHandle, StringBuilder csbName);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaMadrePrp", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void SetParticellaMadrePrp(UIntPtr hHandle, string csName);
        /// <summary>
        /// Fills area and perimeter in one call; Area and Perimetro each call it and keep one of
        /// the two values.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetGeoData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int GetGeoData(UIntPtr hHandle, out double dArea, out double dPer);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonCreateVertex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static UIntPtr iCreateVertex(UIntPtr hHandle, string csName, int nColor, int nLineType);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonAddVertex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static UIntPtr iAddVertex(UIntPtr hHandle, string csName, int nColor, int nLineType);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iGetType(UIntPtr hHandle);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsPuntoVertice", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iIsPuntoVertice(UIntPtr hHandle);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void iSetType(UIntPtr hHandle, int nVal);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetBary", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iGetBary(UIntPtr hHandle, out double dX, out double dY);

        #region Properties

        /// <summary>
        /// Reads and writes go straight to the native type field, with no caching or range check
        /// here.
        /// </summary>
        public int Type
        {
            set { iSetType(m_hHandle, value); }
            get { return iGetType(m_hHandle); }
        }

        public Boolean PuntoVertice
        {
            get
            {
                // Only an exact return of 1 means true; any other value gives false.
                if (iIsPuntoVertice(m_hHandle) != 1)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region Costruttori

        /// <summary>
        /// Gives subclasses a zero handle to start from. AnPolygonal's constructor runs this first
        /// and then assigns its own handle when that handle is nonzero.
        /// </summary>
        protected AnPolygon()
        {
            m_hHandle = UIntPtr.Zero;
        }

        public AnPolygon(UIntPtr hHandle)
        {
            // A zero handle returns before the assignment, leaving m_hHandle unassigned by this
            // constructor.
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }

        #endregion

        /// <summary>
        /// Asks the native side to delete the polygon's contents. AnPolygonVertex wrappers taken
        /// earlier from GetItems still hold the handles they were given.
        /// </summary>
        public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }

        public int GetPointsCount()
        {
            return iGetPointsCount(m_hHandle);
        }

        public double Area
        {
            get {
                // Each read is a fresh native call, so reading Area and then Perimetro calls
                // GetGeoData twice.
                double dArea = 0;
                double dPer = 0;
                GetGeoData(m_hHandle, out dArea, out dPer);
                return dArea;
            }
        }

        public double Perimetro
        {
            get {
                double dArea = 0;
                double dPer = 0;
                GetGeoData(m_hHandle, out dArea, out dPer);
                return dPer;
            }
        }

        public Boolean Closed
        {
            get
            {
                int nCount = GetPointsCount();

                // A polygon with two points or fewer never counts as closed.
                if( nCount <= 2 )
                {
                    return false;
                }

                UIntPtr pVertex = GetPointAt(m_hHandle, 0);
                AnPolygonVertex cVertex0 = new AnPolygonVertex(pVertex);

                pVertex = GetPointAt(m_hHandle, nCount - 1);
                AnPolygonVertex cVertex1 = new AnPolygonVertex(pVertex);

                // Closure is decided by vertex name, not by coordinates. Names A, B, C, A give
                // true, while A, B, C gives false even if C lies on A.
                if (cVertex0.Name == cVertex1.Name)
                {
                    return true;
                }

                return false;
            }
        }

        public string Name
        {
            get
            {
                // Name and Particella each get a 512-character buffer; the other three particella
                // strings get 128.
                StringBuilder csbName = new StringBuilder(512);
                GetName(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetName(m_hHandle, value);
            }
        }

        public string ColoredName()
        {
            // Removes every hyphen from Particella, so "12-3" becomes "123", and an empty
            // Particella gives an empty string.
            return Particella.Replace("-", "");
        }

        public string Particella
        {
            get
            {
                StringBuilder csbName = new StringBuilder(512);
                GetParticella(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetParticella(m_hHandle, value);
            }
        }

        public string ParticellaArea
        {
            get
            {
                // ParticellaArea holds text rather than a number; CalcAreaCatastale stores the
                // rounded area here.
                StringBuilder csbName = new StringBuilder(128);
                GetParticellaArea(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetParticellaArea(m_hHandle, value);
            }
        }

        public string ParticellaMadre
        {
            get
            {
                StringBuilder csbName = new StringBuilder(128);
                GetParticellaMadre(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetParticellaMadre(m_hHandle, value);
            }
        }

        public string ParticellaMadrePrp
        {
            get
            {
                StringBuilder csbName = new StringBuilder(128);
                GetParticellaMadrePrp(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetParticellaMadrePrp(m_hHandle, value);
            }
        }

        public void GetItems(List<AnPolygonVertex> cList)
        {
            // Clears the list first, so the caller's previous entries are lost even when the
            // polygon has no points.
            cList.Clear();
            {
                // The count is read once before the loop; each index then costs one native call
                // and one new wrapper, so a count of 4 gives four GetPointAt calls.
                Int32 pCount = GetPointsCount();
                for (int i = 0; i < pCount; i++)
                {
                    UIntPtr pVertex = GetPointAt(m_hHandle, i);
                    AnPolygonVertex cVertex = new AnPolygonVertex(pVertex);
                    cList.Add(cVertex);
                }
            }
        }

        public AnPolygonVertex AddVertex(string csVertex, int nColor, int nType)
        {
            // The native call returns the handle of the new vertex, which is wrapped as given.
            UIntPtr pVertex = iAddVertex(m_hHandle, csVertex, nColor, nType);
            AnPolygonVertex cVertex = new AnPolygonVertex(pVertex);
            return cVertex;
        }

        public AnPoint2d GetBary()
        {
            AnPoint2d cBary = new AnPoint2d();
            // The out arguments target X and Y directly, which the language allows only for
            // fields, not for properties.
            iGetBary(m_hHandle, out cBary.X, out cBary.Y);
            return cBary;
        }

        public Boolean GetPoint(int nIndex, AnPoint3d cP1)
        {
            // Rejects an index at or past the count before any list is built.
            if (nIndex >= GetPointsCount())
            {
                return false;
            }

            // Builds the full vertex list to take one entry, so GetPoint costs one native call per
            // vertex plus the count reads.
            List<AnPolygonVertex> cVertexList = new List<AnPolygonVertex>();
            GetItems(cVertexList);

            AnPolygonVertex cVertex = cVertexList[nIndex];
            // The result is whatever GetCoord returns for the chosen vertex, with cP1 passed
            // through to it.
            return cVertex.GetCoord(cP1);
        }

        public void GetCoords(List<AnPoint3d> cList)
        {
            // Appends to cList without clearing it, adding one new AnPoint3d per vertex in polygon
            // order.
            List<AnPolygonVertex> cItems = new List<AnPolygonVertex>();
            GetItems(cItems);
            foreach (AnPolygonVertex cSubObj in cItems)
            {
                AnPoint3d cPt0 = new AnPoint3d();
                cSubObj.GetCoord(cPt0);
                cList.Add(cPt0);
            }
        }

        public Boolean IsDividente(List<AnPoint3d> cPoints, double dTol)
        {
            // With fewer than two points the buffer is left untouched and the result is false.
            if (cPoints.Count < 2)
            {
                return false;
            }

            // Order matters here: the buffer is reset, every point is added, and only then is
            // iIsDivByPoints called, and it receives just the handle and the tolerance.
            Melbelix.VertexBufferInit();

            foreach (AnPoint3d cPoint in cPoints)
            {
                Melbelix.VertexBufferAdd(cPoint);
            }

            int nDiv = iIsDivByPoints(m_hHandle, dTol);

            // Only a native result of exactly 1 gives true.
            if (nDiv != 1)
            {
                return false;
            }
            return true;
        }

        public Boolean IsDividente(AnPolygon cPolyDiv, double dTol)
        {
            // A null polygon gives false without any native call.
            if (cPolyDiv == null)
            {
                return false;
            }
            // Passes the other polygon's Handle from AnObject, together with the tolerance.
            int nDiv = iIsDiv(m_hHandle, cPolyDiv.Handle, dTol);

            if (nDiv != 1)
            {
                return false;
            }
            return true;
        }

        public double CalcAreaCatastale()
        {
            // One native read of the area; this unrounded value is what the method returns.
            double dArea = this.Area;

            // The area is formatted with the invariant culture's "N0" pattern, which rounds to a
            // whole number and adds comma group separators; the commas are then stripped, so
            // 1234.6 becomes "1235" whatever the current culture.
            string csParticella = dArea.ToString("N0", CultureInfo.InvariantCulture);
            csParticella = csParticella.Replace(",", "");
            // Writes the rounded text back through the native setter, so ParticellaArea holds
            // "1235" while the caller receives 1234.6.
            this.ParticellaArea = csParticella;

            return dArea;
        }

        #region Hatch

        /// <summary>
        /// A plain accessor for the managed field; setting it changes nothing on the native side.
        /// </summary>
        public long IdHatch
        {
            set { m_nIdHatch = value; }
            get { return m_nIdHatch; }
        }
        
        #endregion
    }

    public class AnPolygonal : AnPolygon
    {
        /// <summary>
        /// Runs the protected base constructor first, which sets a zero handle, and a nonzero
        /// hHandle then replaces it, so AnPolygonal(UIntPtr.Zero) ends up with a zero handle.
        /// </summary>
        public AnPolygonal(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }
    }
}
