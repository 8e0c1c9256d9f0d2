/*
 * Wraps a native CAD drawing handle. Every method passes m_hHandle, set once by the constructor,
 * either to an export of melbelixjobs.dll or to the Melbelix helpers. Geometry goes in through the
 * Add methods. The view is moved with the zoom calls and drawn into a device context by Draw, and
 * GetXY maps screen positions back to drawing coordinates. GetLayers and GetItems rebuild
 * caller-supplied lists by asking the native side for a count and then fetching each handle by
 * index, wrapping each result as AnLayer or AnEntPolyline. The int results of the native calls
 * behind Draw, Clear and GetXY are discarded.
 */
using System;
using System.Collections.Generic;
namespace DalneRex
{
    public class AnCad
    {
        /// <summary>
        /// Every import here uses Cdecl, Unicode string marshalling and ExactSpelling, so each
        /// EntryPoint must match the exported name exactly, with no A or W suffix lookup.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadDraw", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iDraw(UIntPtr hCad,IntPtr hDC);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadAddLine", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iAddLine(UIntPtr hHandle,double dX1,double dY1,double dZ1,double dX2,double dY2,double dZ2);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadAddPolyline", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern UIntPtr iAddPolyline(UIntPtr hHandle);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadAddCircle", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iAddCircle(UIntPtr hHandle, double dX1, double dY1, double dZ1, double dRadius);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadAddText", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iAddText(UIntPtr hHandle, string csText, double dX1, double dY1, double dZ1, double dHeight);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadZoomTo", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iZoomTo(UIntPtr hHandle, double dX, double dY);

        /// <summary>
        /// Takes integer positions nX and nY and returns two doubles through the out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadGetXY", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iCadGetXY(UIntPtr hHandle, int nX, int nY, out double dX, out double dY);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadLayerItemsGetAt", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern UIntPtr LayerItemsGetAt(UIntPtr hHandle,int hIndex);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadLayerItemsCount", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int LayerItemsCount(UIntPtr hHandle);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadDeleteContents", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iCadDeleteContents(UIntPtr hHandle);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadItemsCount", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int CadItemsCount(UIntPtr hHandle, int nEntType, string csLayer);

        /// <summary>
        /// Unlike the other imports, this one takes no drawing handle; the entity type comes back
        /// through nType.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCadItemsGetAt", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern UIntPtr iCadItemsGetAt(int nIndex, out int nType);



        /// <summary>
        /// Native handle of the drawing; it starts as UIntPtr.Zero and is replaced only by the
        /// constructor.
        /// </summary>
        protected UIntPtr m_hHandle = UIntPtr.Zero;        
        /// <summary>
        /// Stores the handle without checking it, so a zero handle is passed unchanged to every
        /// later native call.
        /// </summary>
        public AnCad(UIntPtr hHandle)
        {
            m_hHandle = hHandle;
        }

        /// <summary>
        /// The finalizer body is empty, so this wrapper does not release the native drawing behind
        /// m_hHandle.
        /// </summary>
        ~AnCad()
        {
        }

        /// <summary>
        /// Exposes the raw handle so other code can call the native library on the same drawing.
        /// </summary>
        public UIntPtr Handle
        {
            get { return m_hHandle; }
        }

        /// <summary>
        /// Empties the drawing's contents; the int returned by the native call is ignored.
        /// </summary>
        public void Clear()
        {
            iCadDeleteContents(m_hHandle);
        }

        /// <summary>
        /// Rebuilds cList from scratch: with a native count of 3, the list ends with three AnLayer
        /// wrappers for indexes 0, 1 and 2, in that order.
        /// </summary>
        public void GetLayers(List<AnLayer> cList)
        {
            // Clearing first means earlier entries never survive, even when the native count is
            // zero.
            cList.Clear();
            int iCount = LayerItemsCount(m_hHandle);
            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                UIntPtr hLayer = UIntPtr.Zero;
                hLayer = LayerItemsGetAt(m_hHandle, iIndex);
                AnLayer cLayer = new AnLayer(hLayer);
                cList.Add(cLayer);
            }
        }

        /// <summary>
        /// Renders the drawing into the given device context; the int result of the native draw is
        /// dropped.
        /// </summary>
        public void Draw(IntPtr hDC)
        {
            iDraw(m_hHandle,hDC);
        }

        /// <summary>
        /// Converts the screen position (nX, nY) to drawing coordinates through the out parameters;
        /// the native return value is not checked, so dX and dY are whatever the native side wrote.
        /// </summary>
        public void GetXY(int nX,int nY,out double dX,out double dY)
        {
           iCadGetXY(m_hHandle, nX, nY,out dX,out dY);
        }

        public void ZoomTo(double dX, double dY)
        {
            iZoomTo(m_hHandle, dX, dY);
        }

        /// <summary>
        /// Same as the two-double overload, using only X and Y of the point.
        /// </summary>
        public void ZoomTo(AnPoint2d cPoint)
        {
            iZoomTo(m_hHandle, cPoint.X, cPoint.Y);
        }

        public void ZoomExtent()
        {
            // Zooming goes through the shared Melbelix helpers rather than an import in this
            // class.
            Melbelix.CadZoomExtent(m_hHandle);
        }

        public void Zoom(double dVal)
        {
            Melbelix.iCadZoom(m_hHandle, dVal);
        }

        /// <summary>
        /// Adds a 3D segment from cP1 to cP2, unpacking each point into its X, Y and Z doubles in
        /// that order.
        /// </summary>
        internal void AddLine(AnPoint3d cP1, AnPoint3d cP2)
        {
            iAddLine(m_hHandle, cP1.X, cP1.Y, cP1.Z, cP2.X, cP2.Y, cP2.Z);
        }

        /// <summary>
        /// Creates a polyline natively and wraps its handle, then calls Melbelix.VertexBufferInit
        /// before returning the wrapper, so that setup runs once for every polyline created here.
        /// </summary>
        internal AnEntPolyline AddPolyline()
        {

            UIntPtr hPoly = iAddPolyline(m_hHandle);
            AnEntPolyline cPoly = new AnEntPolyline(hPoly);
            Melbelix.VertexBufferInit();
            return cPoly;
        }

        /// <summary>
        /// Raw overload: the six doubles go straight through as start X, Y, Z, then end X, Y, Z.
        /// </summary>
        internal void AddLine(double p, double p_2, double p_3, double p_4, double p_5, double p_6)
        {
            iAddLine(m_hHandle, p, p_2, p_3, p_4, p_5, p_6);
        }

        /// <summary>
        /// Circle with centre (p, p_2, p_3) and the given radius.
        /// </summary>
        internal void AddCircle(double p, double p_2, double p_3, double dRadius)
        {
            iAddCircle(m_hHandle, p, p_2, p_3, dRadius);
        }

        internal void AddCircle(AnPoint3d cP, double dRadius)
        {
            iAddCircle(m_hHandle, cP.X, cP.Y, cP.Z, dRadius);
        }

        /// <summary>
        /// Places csText at (p, p_2, p_3) with text height dHeight.
        /// </summary>
        internal void AddText(string csText, double p, double p_2, double p_3, double dHeight)
        {
            iAddText(m_hHandle, csText, p, p_2, p_3, dHeight);
        }

        /// <summary>
        /// Refills cEntities with entities matching nEntType on layer csLayer; the filter only
        /// shapes the count, since each fetch reports its own type.
        /// </summary>
        public void GetItems(int nEntType,string csLayer,List<AnEntObj> cEntities)
        {
            cEntities.Clear();
            int iCount = CadItemsCount(m_hHandle, nEntType, csLayer);
            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                UIntPtr hEnt = UIntPtr.Zero;
                // The out argument overwrites nEntType, so from here on the parameter holds the
                // type just reported for this index.
                hEnt = iCadItemsGetAt(iIndex, out nEntType);
                // Only entities reporting type 104 are wrapped as AnEntPolyline; any other type is
                // skipped, so the list can end up shorter than iCount.
                if (nEntType == 104)
                {
                    AnEntPolyline cEnt = new AnEntPolyline(hEnt);
                    cEntities.Add(cEnt);
                }
            }
        }
    }
}
