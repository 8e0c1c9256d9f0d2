/*
 * Wraps a native comment object whose single text value is read and written through
 * melbelixjobs.dll; Name is a second route to the same text, so setting Name changes what GetData
 * returns.
 */
using System;
using System.Text;

namespace DalneRex
{
    public class AnCommento : AnObject
    {
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCommentoSetData"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iCommentoSetData(UIntPtr hHandle, string csCom);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anCommentoGetData"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iCommentoGetData(UIntPtr hHandle, System.Text.StringBuilder csbCom);
        /// <summary>
        /// Reads into a 2048-character buffer, a larger capacity than the 256 used for the strings
        /// of the other wrappers.
        /// </summary>
        public void GetData(out string csCom)
        {
            System.Text.StringBuilder csbCom = new StringBuilder(2048);

            iCommentoGetData(m_hHandle, csbCom);

            csCom = csbCom.ToString();

        }
        public void SetData(string csCom)
        {
            iCommentoSetData(m_hHandle, csCom);
        }


        /// <summary>
        /// Maps straight onto GetData and SetData, so each get or set is one native call.
        /// </summary>
        public string Name
        {
            get
            {
                string csCom =string.Empty;
                
                GetData(out csCom);

                return csCom;

            }
            set
            {
                SetData(value);
            }
        }

        /// <summary>
        /// A zero handle is not stored, leaving m_hHandle at the base class's initial value.
        /// </summary>
        public AnCommento(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
                return;

            m_hHandle = hHandle;
        }
    }
}
