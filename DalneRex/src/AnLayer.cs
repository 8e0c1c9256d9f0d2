/*
 * Wraps a native layer handle, such as those AnCad.GetLayers produces, and exposes its name and
 * visibility flag through melbelixjobs.dll calls.
 */
using System;
using System.Text;

namespace DalneRex
{
    public class AnLayer : AnObject
    {
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anLayerGetData", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iLayerGetData(UIntPtr hHandle, StringBuilder csbName, out int nVisible);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anLayerIsVisible", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iIsVisible(UIntPtr hHandle);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anLayerSetVisible", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iSetVisible(UIntPtr hHandle, bool bVisible);

        /// <summary>
        /// Stores the handle unchecked, zero included.
        /// </summary>
        public AnLayer(UIntPtr hHandle)
        {
            m_hHandle = hHandle;
        }

        /// <summary>
        /// Only a native result of exactly 1 counts as visible; 0, 2 or a negative value all give
        /// false.
        /// </summary>
        public bool IsVisible()
        {
            int nVal = iIsVisible(m_hHandle);
            if (nVal == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Returns false only for a native result of 0; any other value, such as 2 or -1, reports
        /// success.
        /// </summary>
        public bool SetVisible(bool bVisible)
        {
            int nVal = iSetVisible(m_hHandle, bVisible);
            if (nVal == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Read-only: fetches the name and visibility together and discards the visibility.
        /// </summary>
        public string Name
        {
            get
            {
                string csName = string.Empty;
                int iVisible = 0;
                GetData(out csName, out iVisible);
                return csName;
            }
        }

        /// <summary>
        /// The name is read into a 256-character buffer; the defaults set first are replaced by
        /// what the native call writes back.
        /// </summary>
        public void GetData(out string csName, out int nVisible)
        {
            csName = string.Empty;
            nVisible = 1;
            StringBuilder csbName = new StringBuilder(256);
            iLayerGetData(m_hHandle, csbName, out nVisible);
            csName = csbName.ToString();
        }

        private void SetData(string csName, int nVisible)
        {
        }
    }
}
