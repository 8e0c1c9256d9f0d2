/*
 * Wraps a native polygon, reached through a handle, and exposes its name, type, parcel texts,
 * area, perimeter and vertices. Every access calls the native library, and no values are cached in
 * C#. Vertices are read by count and zero-based index and wrapped as AnPolygonVertex objects;
 * GetItems does this for all of them, and Closed, GetPoint and GetCoords build on it or on the
 * same index call. The two IsDividente overloads run a native division test with a tolerance, one
 * against another polygon's handle and one against points staged in a shared vertex buffer.
 * CalcAreaCatastale reads the area and stores it, rounded, as the parcel area text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace AnJobs
{
    /// <summary>
    /// Classe per la gestione dei poligoni
    /// </summary>
    public class AnPolygon : AnObject
    {
        #region  Metodi importati

        /// <summary>
        /// Both division checks return an int, and the C# callers treat only 1 as true; the
        /// tolerance is passed through unchanged.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsDiv", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int iIsDiv(UIntPtr hHandle, UIntPtr hHandleDiv, double dTol);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsDivByPoints", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int iIsDivByPoints(UIntPtr hHandle, double dTol);

        /// <summary>
        /// Text getters here fill a caller-supplied buffer whose capacity limits the text length,
        /// and the matching setters pass a Unicode string.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticella", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetParticella(UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaMadre", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetParticellaMadre(UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void iDeleteContents(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iGetPointsCount(
            UIntPtr hStationPF);

        /// <summary>
        /// Returns a vertex handle for a zero-based index; GetItems and Closed wrap the handle in
        /// AnPolygonVertex.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static UIntPtr GetPointAt(UIntPtr hHandle,
            int nIndex);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void GetName(
            UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void GetArea(
            UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void SetName(
            UIntPtr hHandle,
            string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticella", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void SetParticella(
            UIntPtr hHandle,
            string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void SetParticellaArea(
            UIntPtr hHandle,
            string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaArea", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void GetParticellaArea(
            UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaMadre", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void SetParticellaMadre(
            UIntPtr hHandle,
            string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetParticellaMadrePrp", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void GetParticellaMadrePrp(
            UIntPtr hHandle,
            StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetParticellaMadrePrp", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void SetParticellaMadrePrp(
            UIntPtr hHandle,
            string csName);

        /// <summary>
        /// Fills area and perimeter in one call. The Area and Perimetro properties each call it and
        /// keep only one of the two values.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetGeoData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int GetGeoData(UIntPtr hHandle,
            out double dArea, out double dPer);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonCreateVertex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static UIntPtr iCreateVertex(UIntPtr hHandle, string csName,
            int nColor, int nLineType);

        /// <summary>
        /// Adds a vertex by name, colour and line type and returns the new vertex handle, which
        /// AddVertex wraps.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonAddVertex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static UIntPtr iAddVertex(UIntPtr hHandle, string csName,
            int nColor, int nLineType);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iGetType(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonIsPuntoVertice", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iIsPuntoVertice(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonSetType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void iSetType(UIntPtr hHandle, int nVal);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonGetBary", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iGetBary(UIntPtr hHandle,
            out double dX, out double dY);

        #endregion

        #region  Gestione interfaccia

        /// <summary>
        /// Tipologia del poligono
        /// </summary>
        public int Type
        {
            get
            {
                // The raw int is passed through in both directions, with no range check on this
                // side.
                return iGetType(m_hHandle);
            }
            set
            {
                iSetType(m_hHandle, value);
            }
        }
        public Boolean PuntoVertice
        {
            get
            {
                // Only a native result of exactly 1 means true.
                int nPdV = iIsPuntoVertice(m_hHandle);
                if (nPdV != 1)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region  Costruttore/Distruttori
        protected AnPolygon()
        {
            // This constructor is for subclasses such as AnPolygonal. The handle starts at zero,
            // so a subclass constructor that returns early on a zero argument still leaves a
            // defined zero handle.
            m_hHandle = new UIntPtr(0);
        }
        public AnPolygon(UIntPtr hHandle)

        {
            // A zero handle returns early, and the handle keeps whatever value the base class set.
            if (hHandle == new UIntPtr(0))
            {
                return;
            }
            m_hHandle = hHandle;
        }
        #endregion

        #region  Metodi pubblici
        /// <summary>
        /// Cancella tutti i vertici del poligono
        /// </summary>
        public override void Clear()
        {
            // Removes the vertices on the native side; the vertex count read afterwards comes from
            // the same native object.
            iDeleteContents(m_hHandle);
        }

        /// <summary>
        /// Ottiene il numero di vertici
        /// </summary>
        /// <returns></returns>
        public int GetPointsCount()
        {
            return iGetPointsCount(m_hHandle);
        }

        public double Area
        {
            get
            {
                double dArea = 0;
                double dPer = 0;
                // The int result is not checked, so the value returned is whatever the native call
                // wrote into the out value.
                GetGeoData(m_hHandle, out dArea, out dPer);
                return dArea;
            }
        }
        public double Perimetro
        {
            get
            {
                double dArea = 0;
                double dPer = 0;
                // This is the same native call as Area, but the second out value is returned.
                GetGeoData(m_hHandle, out dArea, out dPer);
                return dPer;
            }
        }
        /// <summary>
        /// Verifica se il poligono è chiuso
        /// </summary>
        public Boolean Closed
        {
            get
            {
                int nC = GetPointsCount();
                // With 0, 1 or 2 vertices the polygon is treated as open, and no vertex is read.
                if (nC <= 2) return (false);
                UIntPtr hVertex = GetPointAt(m_hHandle, 0);
                AnPolygonVertex v = new AnPolygonVertex(hVertex);
                hVertex = GetPointAt(m_hHandle, nC - 1);
                AnPolygonVertex vl = new AnPolygonVertex(hVertex);
                // Closure is decided by vertex names, not coordinates. Vertices named A, B, C, A
                // give true, while a last vertex at the same position as the first but with
                // another name gives false.
                if (v.Name == vl.Name)
                    return (true);
                return (false);
            }
        }

        /// <summary>
        /// Nome del poligono
        /// </summary>
        public string Name
        {
            get
            {
                // Capacity 512 limits how long a name the native call can write.
                StringBuilder csbName = new StringBuilder(512);
                GetName(m_hHandle, csbName);
                return csbName.ToString();
            }
            set
            {
                SetName(m_hHandle, value);
            }
        }
        /// <summary>
        /// Riferimento catastale della particella
        /// </summary>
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
                // This getter and the two that follow use a smaller 128-character buffer.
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
        /// <summary>
        /// Ottiene l'elenco dei vertici del poligono
        /// </summary>
        /// <param name="cList"></param>
        public void GetItems(List<AnPolygonVertex> cList)
        {
            // Clearing first means the list ends with exactly nC wrappers, in native index order
            // from 0 to nC-1.
            cList.Clear();
            int nC = GetPointsCount();
            for (int i = 0; i < nC; i++)
            {
                UIntPtr hVertex = GetPointAt(m_hHandle, i);
                AnPolygonVertex v = new AnPolygonVertex(hVertex);
                cList.Add(v);
            }
        }
        /// <summary>
        /// Aggiunge un vertice
        /// </summary>
        /// <param name="csVertex"></param>
        /// <param name="nColor"></param>
        /// <param name="nType"></param>
        public AnPolygonVertex AddVertex(string csVertex, int nColor, int nType)
        {
            // The wrapper refers to the vertex just added; the returned handle is not checked for
            // zero.
            UIntPtr hVrt = iAddVertex(m_hHandle, csVertex, nColor, nType);
            AnPolygonVertex vrt = new AnPolygonVertex(hVrt);
            return vrt;
        }

        /// <summary>
        /// Ottiene il baricentro del poligono
        /// </summary>
        /// <returns></returns>
        internal AnPoint2d GetBary()
        {
            // iGetBary writes straight into the X and Y fields of the new point, and its int
            // result is not used.
            AnPoint2d pt = new AnPoint2d();
            iGetBary(m_hHandle, out pt.X, out pt.Y);
            return pt;
        }
        #endregion

        #region  Metodi di servizio
        /// <summary>
        /// Ottiene un punto in base all'indice d'ordine
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="cP1"></param>
        /// <returns></returns>
        internal bool GetPoint(int nIndex, AnPoint3d cP1)
        {
            // An index at or past the count returns false. A valid index still builds the whole
            // vertex list, so each call makes one native call per vertex plus the count calls.
            if (nIndex >= GetPointsCount())
            {
                return false;
            }
            List<AnPolygonVertex> cList = new List<AnPolygonVertex>();
            this.GetItems(cList);
            AnPolygonVertex v = cList[nIndex];
            return (v.GetCoord(cP1));

        }
        /// <summary>
        /// Ottiene l'elenco delle coordunate dei vertici del poligono
        /// </summary>
        /// <param name="cList"></param>
        public void GetCoords(List<AnPoint3d> cList)
        {
            // Unlike GetItems, this method does not clear the caller's list: coordinates are
            // appended after any points it already holds, in vertex order.
            List<AnPolygonVertex> cListVertex = new List<AnPolygonVertex>();
            this.GetItems(cListVertex);
            AnPoint3d cPt;
            foreach (AnPolygonVertex cVertex in cListVertex)
            {
                cPt = new AnPoint3d();
                // The bool result of GetCoord is not checked, so a failed read still appends a
                // new, default-constructed point.
                cVertex.GetCoord(cPt);
                cList.Add(cPt);
            }
        }
        /// <summary>
        /// Verifica se la geometria del poligono è dividente
        /// rispetto alla linea, rappresentata da elenco di punti
        /// </summary>
        /// <param name="cPoints"></param>
        /// <returns></returns>
        internal bool IsDividente(List<AnPoint3d> cPoints, double dTol)
        {
            // Fewer than two points cannot form a line, so the method returns false without
            // touching the shared buffer.
            if (cPoints.Count < 2)
            {
                return (false);
            }
            // The native check receives only the handle and the tolerance. The points are
            // therefore staged in the Melbelix vertex buffer, which is reset and refilled
            // immediately before the call.
            Melbelix.VertexBufferInit();
            foreach (AnPoint3d pt in cPoints)
            {
                Melbelix.VertexBufferAdd(pt);
            }
            int nRet = iIsDivByPoints(m_hHandle, dTol);
            if (nRet != 1)
            {
                return (false);
            }
            return (true);

        }
        /// <summary>
        /// Verifica se la geometria del poligono è dividente
        /// rispetto alla geometria del poligono passato
        /// </summary>
        /// <param name="cPolyDiv"></param>
        /// <returns></returns>
        internal bool IsDividente(AnPolygon cPolyDiv, double dTol)
        {
            // A null polygon gives false instead of an exception.
            if (cPolyDiv == null)
            {
                return (false);
            }
            // Both handles and the tolerance go to native code, and only a result of exactly 1
            // counts as true.
            int nRet = iIsDiv(m_hHandle, cPolyDiv.Handle, dTol);
            if (nRet != 1)
            {
                return (false);
            }
            return (true);

        }

        internal double CalcAreaCatastale()
        {
            double dA = this.Area;
            // "N0" rounds to whole units and adds group separators for the invariant culture. For
            // example, 1234.6 becomes "1,235" and then "1235" once the commas are removed.
            string csA = dA.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
            // Removing the separators left by N0 leaves a plain digit string; a negative area
            // keeps its sign, so -1234.6 becomes "-1235".
            csA = csA.Replace(",", "");
            // The rounded text is written to the native parcel area field, but the method returns
            // the unrounded area: 250.4 stores "250" and returns 250.4.
            this.ParticellaArea = csA;
            return dA;
        }
        #endregion

    }
}
