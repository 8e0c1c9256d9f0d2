/*
 * Wraps one native squadro entry, the kind that AnAllineamento creates and enumerates. Quota and
 * DistAux each map directly onto their own native getter and setter. Name, comment, alignment
 * value and squadro value travel together through a single GetData/SetData record. Changing Name
 * therefore reads that whole record and writes it back with only the name replaced.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace DalneRex
{
    public class AnSquadro :AnObject
    {
        #region properties
        /// <summary>
        /// Direct native access that does not go through the GetData record.
        /// </summary>
        public double Quota
        {
            get
            {
                return iGetQuota(m_hHandle);
            }
            set
            {
                iSetQuota(m_hHandle, value);
            }
        }

        /// <summary>
        /// Also has its own exports, independent of the record fields.
        /// </summary>
        public double DistAux
        {
            get
            {
                return iGetDistAux(m_hHandle);
            }
            set
            {
                iSetDistAux(m_hHandle, value);
            }
        }

        /// <summary>
        /// Both string buffers are filled by the native side, and the two doubles come back through
        /// out parameters.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroGetData", ExactSpelling = true)]
        private static extern void iGetData(UIntPtr hHandle, StringBuilder csbName, StringBuilder csbComm, out double pdAll, out double pdSquadro);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroSetData", ExactSpelling = true)]
        private static extern void iSetData(UIntPtr hHandle, string csbName, string csbComm, double dAll, double dSquadro);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroSetQuota", ExactSpelling = true)]
        private static extern void iSetQuota(UIntPtr hHandle, double dVal);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroGetQuota", ExactSpelling = true)]
        private static extern double iGetQuota(UIntPtr hHandle);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroSetDistAux", ExactSpelling = true)]
        private static extern void iSetDistAux(UIntPtr hHandle, double dVal);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anSquadroGetDistAux", ExactSpelling = true)]
        private static extern double iGetDistAux(UIntPtr hHandle);


        /// <summary>
        /// Passes two buffers with a capacity of 256 characters to the native call and turns their
        /// contents into ordinary strings.
        /// </summary>
        public void GetData(out string csName, out string csCom, out double pdAll, out double pdSquadro)
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbCom = new StringBuilder(256);

            iGetData(m_hHandle, sbName, sbCom, out pdAll, out pdSquadro);

            csName = sbName.ToString();
            csCom = sbCom.ToString();
        }

        /// <summary>
        /// Writes all four fields together. A caller that wants to change one field must read the
        /// others first, as the Name setter does.
        /// </summary>
        public void SetData(string csName, string csCom, double dAll, double dSquadro)
        {
            iSetData(m_hHandle, csName, csCom, dAll, dSquadro);
        }
         public string Name
        {
            get
            {
                string csName, csCom;
                // These 0.0 initialisers are overwritten, because GetData must assign every out
                // parameter.
                double dAll=0.0, dSquadro=0.0;
                GetData(out csName, out csCom, out dAll, out dSquadro);
                return csName;
            }
            // Read-modify-write: comment, alignment value and squadro value are sent back exactly
            // as GetData returned them.
            set
            {
                string csName, csCom;
                double dAll=0.0, dSquadro=0.0;
                GetData(out csName, out csCom, out dAll, out dSquadro);
                SetData(value, csCom, dAll, dSquadro);
            }
        }
        #endregion

        #region costruttore
        /// <summary>
        /// Stores the handle only when it is non-zero. Otherwise the constructor returns before any
        /// assignment.
        /// </summary>
        public AnSquadro(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero) return;
            m_hHandle = hHandle;
        }
        #endregion
    }
}
