/*
 * Wraps a native alignment object in analistjobs.dll, reached through a handle, and gives managed
 * code its fields and its child squadro entries. Every member passes m_hHandle to a Cdecl export.
 * Strings go out as UTF-16 and come back through fixed-size StringBuilder buffers. Name, Allin and
 * CorrAng are all views of one native GetData/SetData record, so each of their setters reads the
 * whole record first and writes it back with one field replaced. Child entries are created with
 * AddSquadro and read back by count and index in GetItems, and each returned handle is wrapped in
 * a new AnSquadro.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace DalneRex
{
    public class AnAllineamento :AnObject
    {

        #region override
        /// <summary>
        /// Deletes the native contents behind the handle. Clear does not change m_hHandle, so the
        /// wrapper still refers to the same native object afterwards.
        /// </summary>
        public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }
        #endregion

        #region methods
        /// <summary>
        /// Creates a squadro in the native alignment from the given name, distance, squadro value
        /// and comment, then wraps the handle the export returns. The wrapper is built even when
        /// that handle is zero, and in that case AnSquadro's constructor leaves its handle
        /// unassigned.
        /// </summary>
        public AnSquadro AddSquadro(string csName, double dDist, double dSquadro,
            string csComm)
        {
            UIntPtr hSquadro = iAddSquadro(m_hHandle, csName, dDist, dSquadro, csComm);
            AnSquadro cS = new AnSquadro(hSquadro);
            return cS;
        }

        /// <summary>
        /// Writes all four record fields in one call. The single-field property setters call this
        /// after GetData, so the fields they do not change are passed back as just read.
        /// </summary>
        public void SetData(string csName, string csAll, string csCom, double dCorrAng)
        {
            iSetData(m_hHandle, csName, csAll, csCom, dCorrAng);
        }

        /// <summary>
        /// Each string buffer has a capacity of 256 characters, and that is the space the native
        /// call can write into. The angle comes back directly through the out parameter.
        /// </summary>
        public void GetData(out string csName, out string csAll, out string csCom, out double pdCorrAng)
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbAll = new StringBuilder(256);
            StringBuilder sbCom = new StringBuilder(256);

            iGetData(m_hHandle, sbName, sbAll, sbCom, out pdCorrAng);

            csName = sbName.ToString();
            csAll = sbAll.ToString();
            csCom = sbCom.ToString();
        }

        public int GetPointsCount()
        {
            return iGetPointsCount(m_hHandle);
        }

        /// <summary>
        /// The caller's list is cleared first and then filled with one new AnSquadro for each index
        /// from 0 to GetPointsCount() - 1, so a count of 0 leaves it empty. Each call builds new
        /// wrapper objects, even for native items that were returned before.
        /// </summary>
        public void GetItems(List<AnSquadro> cList)
        {
            cList.Clear();

            // The count is read once and used as the fixed upper bound of the loop.
            int nCount = GetPointsCount();
            for (int i = 0; i < nCount; i++)
            {
                UIntPtr hS = GetPointAt(m_hHandle, i);
                AnSquadro cS = new AnSquadro(hS);
                cList.Add(cS);
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// Returns the second string field of the record. The getter reuses csName as a scratch
        /// variable, so the value returned is csAll. The setter keeps the name, comment and angle
        /// it has just read and replaces only this field.
        /// </summary>
        public string Allin
        {
            get
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                csName = csAll;
                return csName;
            }
            set
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                SetData(csName, value, csCom, dCorrAng);
            }
        }

        /// <summary>
        /// Name is the first string field of the same record, so setting it costs a full native
        /// read followed by a full native write.
        /// </summary>
        public string Name
        {
            get
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                return csName;
            }
            set
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                SetData(value, csAll, csCom, dCorrAng);
            }
        }

        /// <summary>
        /// The setter sends value itself to SetData. dCorrAng only receives GetData's out value,
        /// which replaces its initialiser and is not used afterwards.
        /// </summary>
        public double CorrAng
        {
            get
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                return dCorrAng;
            }
            set
            {
                string csName, csAll, csCom;
                double dCorrAng=value;
                GetData(out csName, out csAll, out csCom, out dCorrAng);
                SetData(csName, csAll, csCom, value);
            }
        }

        /// <summary>
        /// Read-only label that joins the name and the Allin field with a hyphen, both taken from
        /// one GetData call. For example, name "P1" and Allin "A" give "P1-A".
        /// </summary>
        public string ColoredName
        {
            get
            {
                string csName, csAll, csCom;
                double dCorrAng;
                GetData(out csName, out csAll, out csCom, out dCorrAng);

                csName = csName + "-" + csAll;
                return csName;
            }
        }

        /// <summary>
        /// Writes both station strings and the auxiliary value in a single native call.
        /// </summary>
        public void SetAuxData(string csStaz1, string csStaz2, double dAllAux)
        {
            iSetAuxData(m_hHandle, csStaz1, csStaz2, dAllAux);
        }

        /// <summary>
        /// These buffers have a capacity of 100 characters, smaller than the 256 used by GetData.
        /// </summary>
        public void GetAuxData(out string csStaz1, out string csStaz2, out double dAllAux)
        {
            StringBuilder sb1 = new StringBuilder(100);
            StringBuilder sb2 = new StringBuilder(100);
            int nFix = iGetAuxData(m_hHandle, sb1, sb2, out dAllAux);
            csStaz1 = sb1.ToString();
            csStaz2 = sb2.ToString();
        }

        #endregion

        #region membri di allineamento

        /// <summary>
        /// Quota is read and written through its own exports, outside the GetData record.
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
        /// Maps the native int flag to bool. Only exactly 1 reads as true, so 0, 2 or -1 all read
        /// as false. The setter writes only 1 or 0.
        /// </summary>
        public bool Aux
        {
            get
            {
                int nVal = iGetAux(m_hHandle);
                if (nVal != 1) return false;
                return true;
            }
            set
            {
                int nVal = 0;
                if (value) nVal = 1;
                iSetAux(m_hHandle, nVal);
            }

        }

        /// <summary>
        /// All imports use Cdecl and CharSet.Unicode, so managed strings cross as UTF-16.
        /// ExactSpelling stops the runtime from trying entry names with an A or W suffix.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anAllineamentoDeleteContents", ExactSpelling = true)]
        private static extern void iDeleteContents(UIntPtr hStationCel);

        /// <summary>
        /// The StringBuilder arguments are marshaled as writable character buffers sized by their
        /// capacity, which the managed callers set.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anAllineamentoGetData", ExactSpelling = true)]
        private static extern void iGetData(UIntPtr hStationCel, StringBuilder csName, StringBuilder csAll, StringBuilder csCom, out double pdCorrAng);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anAllineamentoSetData", ExactSpelling = true)]
        private static extern void iSetData(UIntPtr hStationCel, string csName, string csAll, string csCom, double dHStrum);

        /// <summary>
        /// Takes a zero-based index below the count from iGetPointsCount, which is how GetItems
        /// calls it.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anAllineamentoGetPointAt", ExactSpelling = true)]
        private static extern UIntPtr GetPointAt(UIntPtr hHandle, int nIndex);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode, EntryPoint = "anAllineamentoGetPointsCount", ExactSpelling = true)]
        private static extern int iGetPointsCount(UIntPtr hStationPF);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoAddSquadro", ExactSpelling = true)]
        private static extern UIntPtr iAddSquadro(UIntPtr hStationCel, string csName, double dAllineamento, double dSquadro, string csCom);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoGetAux", ExactSpelling = true)]
        private static extern int iGetAux(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoSetAux", ExactSpelling = true)]
        private static extern void iSetAux(UIntPtr hStationCel, int nVal);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoGetQuota", ExactSpelling = true)]
        private static extern double iGetQuota(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoSetQuota", ExactSpelling = true)]
        private static extern void iSetQuota(UIntPtr hStationCel, double dVal);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoGetAuxData", ExactSpelling = true)]
        private static extern int iGetAuxData(UIntPtr hStationCel, StringBuilder csStaz1, StringBuilder csStaz2, out double dAllAux);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
             EntryPoint = "anAllineamentoSetAuxData", ExactSpelling = true)]
        private static extern void iSetAuxData(UIntPtr hStationCel, string csStaz1, string csStaz2, double dAllAux);

        #endregion


        #region construction
        /// <summary>
        /// Stores the handle only when it is non-zero. With a zero handle the constructor returns
        /// early and m_hHandle keeps whatever value AnObject gives it.
        /// </summary>
        public AnAllineamento(UIntPtr hHandle)

        {
            if (hHandle == UIntPtr.Zero) return;
            m_hHandle = hHandle;
        }
        #endregion

    }
}
