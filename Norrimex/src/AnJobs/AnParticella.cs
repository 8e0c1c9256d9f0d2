/*
 * Exposes the six text fields of a native parcel record, reached through the handle given to the
 * constructor, as read-only string properties. Each getter makes its own call to the native name
 * function. That call fills six caller-supplied buffers at once, and the getter keeps only one of
 * them. When the native call returns zero, every property yields an empty string, so a failed read
 * and an empty field look the same. Reading all six properties costs six separate native calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AnJobs
{
    public class AnParticella : AnObject
    {
        #region  Metodi importati
        /// <summary>
        /// Nome particella catastale
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        [DllImport("analistjobs.dll", EntryPoint = "anDbParticellaGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iPartGetName(UIntPtr hHandle,
            StringBuilder csbName, StringBuilder csbClasse, StringBuilder csbQualita,
            StringBuilder csbSN,StringBuilder csbSR,StringBuilder csbTipo);
        #endregion

        #region  Gestione interfaccia
        public string Name
        {
            get
            {
                string csVal = "";
                // Each buffer has capacity 50, and the marshaler uses that capacity as the size of
                // the native output buffer. All six buffers must be passed even though only the
                // name is returned.
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                // Only a nonzero result copies the buffer out; on zero the empty default set above
                // is returned.
                if (nRet != 0)
                {
                    csVal = csName.ToString();
                }
                return csVal;
            }
        }
        public string Classe
        {
            get
            {
                string csVal = "";
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                // This is the same call as in Name; here the second buffer, csCl, carries the
                // result.
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                if (nRet != 0)
                {
                    csVal = csCl.ToString();
                }
                return csVal;
            }
        }
        public string Qualita
        {
            get
            {
                string csVal = "";
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                // The third buffer, csQu, carries the result of this call.
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                if (nRet != 0)
                {
                    csVal = csQu.ToString();
                }
                return csVal;
            }
        }
        public string SN
        {
            get
            {
                string csVal = "";
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                // The fourth buffer, csSN, carries the result of this call.
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                if (nRet != 0)
                {
                    csVal = csSN.ToString();
                }
                return csVal;
            }
        }
        public string SR
        {
            get
            {
                string csVal = "";
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                // The fifth buffer, csSR, carries the result of this call.
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                if (nRet != 0)
                {
                    csVal = csSR.ToString();
                }
                return csVal;
            }
        }
        public string Tipo
        {
            get
            {
                string csVal = "";
                StringBuilder csName = new StringBuilder(50);
                StringBuilder csCl = new StringBuilder(50);
                StringBuilder csQu = new StringBuilder(50);
                StringBuilder csSN = new StringBuilder(50);
                StringBuilder csSR = new StringBuilder(50);
                StringBuilder csTP = new StringBuilder(50);
                // The sixth buffer, csTP, carries the result of this call.
                int nRet = iPartGetName(m_hHandle, csName, csCl, csQu, csSN, csSR, csTP);
                if (nRet != 0)
                {
                    csVal = csTP.ToString();
                }
                return csVal;
            }
        }
        #endregion

        #region  Costruttore/Distruttori
        public AnParticella(UIntPtr hHandle)
        {
            // The handle is stored as given, including zero, with no check, so every getter passes
            // it straight to the native call.
            m_hHandle = hHandle;
        }
        #endregion
    }
}
