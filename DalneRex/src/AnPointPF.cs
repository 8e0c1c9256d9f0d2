/*
 * Wraps a native point record, held by handle, whose data is a name, the csCom and csComAlt
 * strings, the Nord, Est and Quota doubles, and two integer attributes. GetData and SetData move
 * the whole record across the interop boundary in one call each. The Name, Nord and Est getters
 * each run a full GetData and keep one value, so nothing is cached. SetEnabled and IsEnabled write
 * and read a separate enabled flag through their own native exports.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DalneRex
{
    public class AnPointPF : AnObject
    {
        /// <summary>
        /// Public, unlike the other imports here, so code outside the class can call it with any
        /// handle; SetData is the instance wrapper around it.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPointPFSetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public extern static void iPointPFSetData(UIntPtr hHandle, string csName, string csCom, double dNord,
                                                double dEst, int nAtt, string csComAlt, double dQuota, int nAttAlt);
        /// <summary>
        /// Strings come back in caller-sized StringBuilder buffers, while the doubles and ints are
        /// written through out parameters.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPointPFGetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void iPointPFGetData(UIntPtr hHandle, StringBuilder csbName, StringBuilder csbCom,
                                            out double pdNord, out double pdEst, out int pnAtt, 
                                            StringBuilder csbComAlt, out double pdQuota, out int pnAttAlt);
        [DllImport("analistjobs.dll", EntryPoint = "anPointPFIsEnabled", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iPointPFIsEnabled(UIntPtr hHandle);
        /// <summary>
        /// The Boolean is marshalled by the default rule for bool, as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPointPFSetEnabled", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void iPointPFSetEnabled(UIntPtr hHandle, Boolean bEnabled);

        public void SetEnabled(Boolean bEnabled)
        {
            iPointPFSetEnabled(m_hHandle, bEnabled);
        }

        public Boolean IsEnabled()
        {
            // Only an exact return of 1 counts as enabled; 0, 2 or -1 all give false.
            if (iPointPFIsEnabled(m_hHandle) != 1)
            {
                return false;
            }
            return true;
        }

        public void GetData(out string csName, out string csCom, out double pdNord, out double pdEst, out int pnAtt,
                            out string csComAlt, out double pdQuota, out int pnAttAlt)
        {
            // Each of the three string buffers has capacity 256 characters, which is the size the
            // marshaller hands to the native side.
            StringBuilder csbName = new StringBuilder(256);
            StringBuilder csbCom = new StringBuilder(256);
            StringBuilder csbComAlt = new StringBuilder(256);
            // A single native call fills every output; the buffers are converted to strings only
            // after it returns.
            iPointPFGetData(m_hHandle, csbName, csbCom, out pdNord, out pdEst, out pnAtt, csbComAlt, out pdQuota, out pnAttAlt);
            csName = csbName.ToString();
            csCom = csbCom.ToString();
            csComAlt = csbComAlt.ToString();
        }

        public void SetData(string csName, string csCom, double dNord, double dEst, int dAtt,
                            string csComAlt, double dQuota, int nAttAlt)
        {
            // dAtt is the first integer attribute and is passed on as nAtt.
            iPointPFSetData(m_hHandle, csName, csCom, dNord, dEst, dAtt, csComAlt, dQuota, nAttAlt);
        }

        public string Name
        {
            get
            {
                string name = string.Empty;
                string com = string.Empty;
                string csCom = string.Empty;
                double nord = 0.0;
                double est = 0.0;
                double dQuota = 0.0;
                int attr = 0;
                int attAlt = 0;
                // Each property access makes one full native read: Name, Nord and Est each fetch
                // the whole record and return only their own field.
                GetData(out name, out com, out nord, out est, out attr, out csCom, 
                                out dQuota, out attAlt);
                return name;
            }
        }

        public Double Nord
        {
            get
            {
                string name = string.Empty;
                string com = string.Empty;
                string csCom = string.Empty;
                double nord = 0.0;
                double est = 0.0;
                double dQuota = 0.0;
                int attr = 0;
                int attAlt = 0;
                GetData(out name, out com, out nord, out est, out attr, out csCom, 
                                out dQuota, out attAlt);
                return nord;
            }
        }

        public Double Est
        {
            get
            {
                string name = string.Empty;
                string com = string.Empty;
                string csCom = string.Empty;
                double nord = 0.0;
                double est = 0.0;
                double dQuota = 0.0;
                int attr = 0;
                int attAlt = 0;
                GetData(out name, out com, out nord, out est, out attr, out csCom,
                                out dQuota, out attAlt);
                return est;
            }
        }

        public AnPointPF(UIntPtr hHandle)
        {
            // A zero handle returns early, so this constructor never assigns m_hHandle in that
            // case.
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }
    }
}
