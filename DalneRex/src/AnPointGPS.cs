/*
 * Wraps a native GPS point that holds a name, X, Y, Z, HAnt and RMS doubles, a comment and a DOP
 * string. GetData and SetData move all eight values in one native call each. Name and Commento use
 * their own native get and set pairs, so changing one of them does not rewrite the coordinates.
 * AnStationGPS creates and lists these points.
 */
using System;
using System.Text;

namespace DalneRex
{
    public class AnPointGPS:AnObject
    {
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointGPSSetName"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iSetName(UIntPtr hHandle, string csbName);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint="anPointGPSGetName"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iGetName(UIntPtr hHandle, System.Text.StringBuilder csbName);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointGPSSetComm"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iSetComm(UIntPtr hHandle, string csbCom);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointGPSGetComm"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iGetComm(UIntPtr hHandle, System.Text.StringBuilder csbCom);

        /// <summary>
        /// The out parameters interleave types: the name buffer, then five doubles, then the
        /// comment and DOP buffers; SetData mirrors this order with plain strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointGPSGetData"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iGetData(UIntPtr hHandle, System.Text.StringBuilder szName, out double pdX, out double pdY, out double pdZ, out double pdHAnt, out double pdRMS, System.Text.StringBuilder szComm, System.Text.StringBuilder szDOP);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointGPSSetData"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iSetData(UIntPtr hHandle, string szName, double pdX, double pdY, double pdZ, double pdHAnt, double pdRMS, string szComm, string szDOP);



        /// <summary>
        /// Each of the three strings is read into its own 256-character buffer.
        /// </summary>
        public void GetData(out string szName,out double pdX,out double pdY,out double pdZ,out double pdHAnt,out double pdRMS,out string szComm,out string szDOP)
        {
            System.Text.StringBuilder csbName = new StringBuilder(256);
            System.Text.StringBuilder csbComm = new StringBuilder(256);
            System.Text.StringBuilder csbDOP = new StringBuilder(256);

            iGetData(m_hHandle, csbName, out pdX, out pdY, out pdZ, out pdHAnt, out pdRMS, csbComm, csbDOP);

            szName = csbName.ToString();
            szComm = csbComm.ToString();
            szDOP = csbDOP.ToString();

        }

        /// <summary>
        /// Overwrites all eight values together, with no field left untouched.
        /// </summary>
        public void SetData(string szName, double pdX, double pdY, double pdZ, double pdHAnt, double pdRMS, string szComm, string szDOP)
        {
            iSetData(m_hHandle, szName, pdX, pdY, pdZ, pdHAnt, pdRMS, szComm, szDOP);	            

		}

        /// <summary>
        /// The getter reads through a 256-character buffer and ignores the int returned by the
        /// native name call; the setter is a single native call.
        /// </summary>
        public string Name
        {
            get 
            {
                System.Text.StringBuilder csbName = new StringBuilder(256);

                iGetName(m_hHandle, csbName);

                return csbName.ToString();
            }
            set 
            {
                iSetName(m_hHandle, value);
            }
        }

        /// <summary>
        /// Same pattern as Name, through the comment entry points.
        /// </summary>
        public string Commento
        {
            get
            {

                System.Text.StringBuilder csbCom = new StringBuilder(256);

                iGetComm(m_hHandle, csbCom);

                return csbCom.ToString();
            }
            set
            {
                iSetComm(m_hHandle, value);
            }
        }

        /// <summary>
        /// A zero handle is not stored, leaving m_hHandle at the base class's initial value.
        /// </summary>
        public AnPointGPS(UIntPtr hHandle)
        {

            if (hHandle == UIntPtr.Zero)
                return;

            m_hHandle = hHandle;

        }

    }
}
