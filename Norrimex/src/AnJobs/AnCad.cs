/*
 * Wraps a native CAD drawing handle from analistjobs.dll and forwards drawing, zooming, coordinate
 * lookup and entity creation to its exported functions, with some zoom and polyline setup calls
 * going to Melbelix. Each instance only stores the handle given to its constructor; nothing here
 * creates or releases it, and the finalizer does nothing. GetLayers and GetItems first clear the
 * caller's list, then ask the native side for a count and fetch items by index from zero, wrapping
 * each returned handle in a managed object.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;

namespace AnJobs
{
    public class AnCad
    {
        /// <summary>
        /// Draw ignores the int this returns.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anCadDraw", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iDraw( UIntPtr hCad, IntPtr hDC );

        [DllImport("analistjobs.dll", EntryPoint = "anCadAddLine", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iAddLine(UIntPtr hHandle,
            double dX1, double dY1, double dZ1,
            double dX2, double dY2, double dZ2 );

        [DllImport("analistjobs.dll", EntryPoint = "anCadAddPolyline", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iAddPolyline(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anCadAddCircle", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iAddCircle(UIntPtr hHandle,
            double dX1, double dY1, double dZ1,
            double dRadius);

        [DllImport("analistjobs.dll", EntryPoint = "anCadAddText", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iAddText(UIntPtr hHandle,
            string csText,
            double dX1, double dY1, double dZ1,
            double dHeight);

        [DllImport("analistjobs.dll", EntryPoint = "anCadZoomTo", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iZoomTo(UIntPtr hHandle,
            double dX, double dY);

        /// <summary>
        /// Takes two integer coordinates and returns two doubles through out parameters; GetXY
        /// ignores the int result.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anCadGetXY", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iCadGetXY(UIntPtr hHandle,
            int nX, int nY, out double dX, out double dY);


        [DllImport("analistjobs.dll", EntryPoint = "anCadLayerItemsGetAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr LayerItemsGetAt(UIntPtr hHandle, int hIndex);

        [DllImport("analistjobs.dll", EntryPoint = "anCadLayerItemsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LayerItemsCount(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anCadDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iCadDeleteContents(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anCadItemsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CadItemsCount(UIntPtr hHandle, int nEntType, string csLayer);

        /// <summary>
        /// Takes no CAD handle, only an index, so GetItems calls it only after CadItemsCount has
        /// been called for the same handle, type and layer.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anCadItemsGetAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iCadItemsGetAt(int nIndex, out int nType);

        /// <summary>
        /// Passed as the first argument to every native call; it stays zero until the constructor
        /// assigns it.
        /// </summary>
        protected UIntPtr m_hHandle = UIntPtr.Zero;

        public AnCad(UIntPtr hHandle)
        {
            m_hHandle = hHandle;
        }
        ~AnCad()
        {

        }
        public UIntPtr Handle
        {
            get { return m_hHandle; }
        }

        public void Clear()
        {
            iCadDeleteContents(m_hHandle);
        }

        /// <summary>
        /// The list is cleared even when the count is zero, so a drawing with no layers yields an
        /// empty list; a count of 3 fetches indices 0, 1 and 2 and adds three AnLayer wrappers.
        /// </summary>
        public void GetLayers(List<AnLayer> cList)
        {
            cList.Clear();
            int nCount = LayerItemsCount(m_hHandle);
            for (int f = 0; f < nCount; f++)
            {
                UIntPtr nHandle = UIntPtr.Zero;
                nHandle = LayerItemsGetAt(m_hHandle, f);
                AnLayer cLayer = new AnLayer(nHandle);
                cList.Add(cLayer);
            }
        }

        public void Draw(IntPtr hDC)
        {
            iDraw(m_hHandle, hDC);
        }

        public void GetXY(int nX, int nY, out double dX, out double dY)
        {
            iCadGetXY(m_hHandle, nX, nY, out dX, out dY);
        }

        public void ZoomTo(double dX, double dY)
        {
            iZoomTo(m_hHandle, dX, dY);
        }
        /// <summary>
        /// Only X and Y of the point are passed; ZoomTo has no Z argument.
        /// </summary>
        public void ZoomTo(AnPoint2d cPoint)
        {
            iZoomTo(m_hHandle, cPoint.X, cPoint.Y);
        }
        public void ZoomExtent()
        {
            Melbelix.CadZoomExtent(m_hHandle);
        }

        public void Zoom(double dVal)
        {
            Melbelix.iCadZoom(m_hHandle, dVal);
        }

        internal void AddLine(AnPoint3d cP1, AnPoint3d cP2)
        {
            iAddLine(m_hHandle,
                cP1.X, cP1.Y, cP1.Z,
                cP2.X, cP2.Y, cP2.Z);
        }

        /// <summary>
        /// The native polyline is created and wrapped before Melbelix.VertexBufferInit runs, and
        /// the wrapper is returned after that call.
        /// </summary>
        internal AnEntPolyline AddPolyline()
        {
            UIntPtr p = iAddPolyline(m_hHandle);
            AnEntPolyline ent = new AnEntPolyline(p);
            Melbelix.VertexBufferInit();
            return ent;
        }

        /// <summary>
        /// The six values go to iAddLine unchanged, so they must be in the same order as the
        /// AnPoint3d overload sends them: start X, Y, Z, then end X, Y, Z.
        /// </summary>
        internal void AddLine(double p, double p_2, double p_3, double p_4, double p_5, double p_6)
        {
            iAddLine(m_hHandle, p, p_2, p_3, p_4, p_5, p_6);
        }

        /// <summary>
        /// p, p_2 and p_3 are passed as the centre X, Y and Z in that order.
        /// </summary>
        internal void AddCircle(double p, double p_2, double p_3, double dRadius)
        {
            iAddCircle(m_hHandle, p, p_2, p_3, dRadius);
        }
        internal void AddCircle(AnPoint3d cP, double dRadius)
        {
            iAddCircle(m_hHandle, cP.X, cP.Y, cP.Z, dRadius);
        }

        internal void AddText(string csText, double p, double p_2, double p_3, double dHeight)
        {
            iAddText(m_hHandle, 
                csText, 
                p, p_2, p_3, dHeight);
        }

        /// <summary>
        /// Only polylines are added, so the list can be shorter than the count: if CadItemsCount
        /// returns 5 and two items report the polyline type, the list ends with two AnEntPolyline
        /// objects.
        /// </summary>
        public void GetItems(int nEntType, string csLayer, List<AnEntObj> cEntities)
        {
            cEntities.Clear();
            int nCount = CadItemsCount(m_hHandle, nEntType, csLayer);
            for (int f = 0; f < nCount; f++)
            {
                UIntPtr nHandle = UIntPtr.Zero;
                // nEntType is reused as the out parameter and overwritten with each item's own
                // type; this does not change the loop bound, because the count was already read
                // with the caller's value.
                nHandle = iCadItemsGetAt(f, out nEntType);
                // Items of any other type are skipped and get no wrapper.
                if( nEntType == (int)AnEntType.enPolyline )
                {
                    AnEntPolyline cEnt = new AnEntPolyline(nHandle);
                    cEntities.Add(cEnt);
                }
            }
        }
    }
}
