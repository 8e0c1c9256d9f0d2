/*
 * Wraps one native squadro record in analistjobs.dll, created by AnAllineamento.AddSquadro or
 * listed by its GetItems. Quota and DistAux have their own native getters and setters. Name,
 * comment and the two numbers travel together through GetData and SetData. The Name setter reads
 * the full record, replaces only the name and writes it back, so the comment and numbers are kept.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace AnJobs
{
    public class AnSquadro : AnObject
    {
        /// <summary>
        /// Argument order is name buffer, comment buffer, then the two values, which GetData and
        /// SetData follow.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSquadroGetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iGetData(UIntPtr hHandle, StringBuilder csbName, StringBuilder csbComm, out double pdAll , out double pdSquadro);

        [DllImport("analistjobs.dll", EntryPoint = "anSquadroSetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetData(UIntPtr hHandle, String csbName, String csbComm, double dAll , double dSquadro);

        [DllImport("analistjobs.dll", EntryPoint = "anSquadroSetQuota", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetQuota(UIntPtr hHandle, double dVal);

        [DllImport("analistjobs.dll", EntryPoint = "anSquadroGetQuota", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern double iGetQuota(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anSquadroSetDistAux", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetDistAux(UIntPtr hHandle, double dVal);
        [DllImport("analistjobs.dll", EntryPoint = "anSquadroGetDistAux", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern double iGetDistAux(UIntPtr hHandle);

        /// <summary>
        /// Each access is one native call, with no caching.
        /// </summary>
        public double Quota
        {
			get { return iGetQuota(m_hHandle); }

			set { iSetQuota(m_hHandle, value); }
        }

        /// <summary>
        /// Separate from the values carried by GetData and SetData, so it changes only through this
        /// property.
        /// </summary>
        public double DistAux
        {
			get { return iGetDistAux(m_hHandle); }

			set { iSetDistAux(m_hHandle, value); }
        }

        /// <summary>
        /// Uses 256-character buffers for both strings, while the two doubles are written directly
        /// by the native call.
        /// </summary>
        public void GetData(out string csName, out string csCom, out double pdAll, out double pdSquadro )
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbCom = new StringBuilder(256);

            iGetData(m_hHandle, sbName, sbCom, out pdAll, out pdSquadro);

            csName =  sbName.ToString();
            csCom = sbCom.ToString();
        }

        /// <summary>
        /// Writes all four fields at once, so callers changing one field must supply the current
        /// values of the others.
        /// </summary>
        public void SetData(string csName, string csCom, double dAll, double dSquadro)
        {
            iSetData(m_hHandle, csName, csCom, dAll, dSquadro);
        }
        /// <summary>
        /// The setter reads the current comment and values first and sends them back unchanged with
        /// the new name.
        /// </summary>
        public string Name
        {
            get
            {
                string csName, csCom;
                double pdAll = 0, pdSquadro = 0;
                GetData(out csName, out csCom, out pdAll, out pdSquadro);
                return csName;
            }
            set
            {
                string csName, csCom;
                double pdAll = 0, pdSquadro = 0;
                GetData(out csName, out csCom, out pdAll, out pdSquadro);
                SetData(value, csCom, pdAll, pdSquadro);
            }
            
        }


        /// <summary>
        /// A zero handle is ignored and not stored.
        /// </summary>
        public AnSquadro(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }
	}
}
