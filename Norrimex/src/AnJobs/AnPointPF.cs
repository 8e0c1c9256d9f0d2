/*
 * Wraps a native point, reached by handle, that holds a name, two text fields, Nord and Est
 * values, a Quota value and two integer fields. GetData reads all eight values in one native call,
 * and SetData writes them back in the same order. The Name, Nord and Est properties call GetData
 * on every access and keep a single value from it. The enabled flag has its own pair of native
 * calls for reading and writing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AnJobs
{
    public class AnPointPF : AnObject
    {
        #region  Metodi importati
        /// <summary>
        /// This import is public, unlike the others in this class, so code outside the class can
        /// write a point by handle without an instance.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPointPFSetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void
            iPointPFSetData(
            UIntPtr hHandle, 
            string csName, 
            string csCom,
            double dNord,
            double dEst,
            int nAtt,
            string csComAlt,
            double dQuota,
            int nAttAlt);

        [DllImport("analistjobs.dll", EntryPoint = "anPointPFGetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void iPointPFGetData(
            UIntPtr hHandle, 
            StringBuilder csbName,
            StringBuilder csbCom,
            out double pdNord, 
            out double pdEst, 
            out int pnAtt,
            StringBuilder csbComAlt,
            out double pdQuota,
            out int pnAttAlt);

        [DllImport("analistjobs.dll", EntryPoint = "anPointPFIsEnabled", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iPointPFIsEnabled(UIntPtr hHandle);

        [DllImport("analistjobs.dll", EntryPoint = "anPointPFSetEnabled", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static void iPointPFSetEnabled(UIntPtr hHandle, Boolean bEnabled);

        #endregion

        #region  Metodi pubblici
        public void SetEnabled(Boolean bEnabled)
        {
            iPointPFSetEnabled(m_hHandle, bEnabled);
        }
        public Boolean IsEnabled()
        {
            // Only a native result of exactly 1 counts as enabled; values such as 0, -1 or 2 all
            // give false.
            if (iPointPFIsEnabled(m_hHandle) != 1)
            {
                return false;
            }
            return true;
        }
        public void GetData(out string csName, out string csCom,
            out double pdNord, out double pdEst, out int pnAtt,
            out string csComAlt, out double pdQuota, out int pnAttAlt)
        {
            // Capacity 256 sets the size of each native text buffer. The numeric values come back
            // through out parameters, straight into the caller's variables.
            StringBuilder csbName = new StringBuilder(256);
            StringBuilder csbCom = new StringBuilder(256);
            StringBuilder csbComAlt = new StringBuilder(256);
              
            iPointPFGetData(
                m_hHandle,
                csbName,
                csbCom,
                out pdNord,
                out pdEst,
                out pnAtt,
                csbComAlt,
                out pdQuota,
                out pnAttAlt);
            // The strings can only be read from the buffers after the native call has filled them.
            csName = csbName.ToString();
            csCom = csbCom.ToString();
            csComAlt = csbComAlt.ToString();
        }
        public void SetData(
            string csName,
            string csCom,
            double dNord,
            double dEst,
            int dAtt,
            string csComAlt,
            double dQuota,
            int nAttAlt)
        {
            // The arguments must keep the native parameter order: name, Com, Nord, Est, Att,
            // ComAlt, Quota, AttAlt.
            iPointPFSetData(
                m_hHandle, csName, csCom, dNord, 
                dEst, dAtt, csComAlt, dQuota, nAttAlt);
        }
        #endregion

        #region  Gestione interfaccia
        public string Name
        {
            get
            {
                // These initial values are overwritten, because GetData assigns every out
                // parameter.
                string csName = string.Empty, csCom = string.Empty; string csComAlt = string.Empty;
                double dX = 0; double dY = 0; double dQ = 0;
                int nC = 0; int nQA = 0;
                this.GetData(out csName, out csCom, out dX, out dY, out nC, out csComAlt,
                    out dQ, out nQA);
                return csName;
            }
        }
        public double Nord
        {
            get
            {
                string csName = string.Empty, csCom = string.Empty; string csComAlt = string.Empty;
                double dX = 0; double dY = 0; double dQ = 0;
                int nC = 0; int nQA = 0;
                // dX receives the pdNord slot of GetData, so this getter returns the Nord value.
                this.GetData(out csName, out csCom, out dX, out dY, out nC, out csComAlt,
                    out dQ, out nQA);
                return dX;
            }
        }
        public double Est
        {
            get
            {
                string csName = string.Empty, csCom = string.Empty; string csComAlt = string.Empty;
                double dX = 0; double dY = 0; double dQ = 0;
                int nC = 0; int nQA = 0;
                // dY receives the pdEst slot of GetData, so this getter returns the Est value.
                this.GetData(out csName, out csCom, out dX, out dY, out nC, out csComAlt,
                    out dQ, out nQA);
                return dY;
            }
        }
        #endregion

        #region  Costruttore/Distruttori
        public AnPointPF(UIntPtr hHandle)
        {
            // A zero handle returns early, which leaves the inherited handle as the base class
            // initialised it.
            if (hHandle == new UIntPtr(0))
            {
                return;
            }
            m_hHandle = hHandle;
        }
        #endregion
    }
}
