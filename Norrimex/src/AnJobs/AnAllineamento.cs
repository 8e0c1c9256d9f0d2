/*
 * Wraps one native alignment record kept by analistjobs.dll and reached through the m_hHandle
 * field inherited from AnObject. Each public member forwards that handle to a P/Invoke entry
 * point, and native strings come back through StringBuilder buffers. The Name, Allin and CorrAng
 * setters read the whole record with GetData, replace one field and write it all back with
 * SetData, so the other fields keep their values. Child AnSquadro items are created with
 * AddSquadro and listed with GetPointsCount and GetItems. A zero handle given to the constructor
 * is not stored.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using AcMgd = Autodesk.AutoCAD.Runtime;
using AcGeo = Autodesk.AutoCAD.Geometry;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcAp = Autodesk.AutoCAD.ApplicationServices;

namespace AnJobs
{
    public class AnAllineamento : AnObject
    {
        /// <summary>
        /// Native entry point behind Clear; it takes only the handle, so the native side decides
        /// what is removed.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iDeleteContents(UIntPtr hStationCel);

        /// <summary>
        /// Writes into three caller-supplied buffers and returns the angle through the out double;
        /// each buffer's capacity sets how much room the native side gets.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iGetData(UIntPtr hStationCel, StringBuilder csName, StringBuilder csAll, StringBuilder csCom, out double pdCorrAng);

        /// <summary>
        /// SetData passes its correction angle into the last argument, whatever its name here.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoSetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetData(UIntPtr hStationCel, String csName, String csAll, String csCom, double dHStrum);

        /// <summary>
        /// Returns a raw item handle for an index; GetItems wraps each one in an AnSquadro.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr GetPointAt(UIntPtr hHandle, int nIndex);

        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iGetPointsCount(UIntPtr hStationPF);

        /// <summary>
        /// Returns the handle of the newly added item, which AddSquadro wraps without checking it.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoAddSquadro", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iAddSquadro(UIntPtr hStationCel, string csName, double dAllineamento, double dSquadro, string csCom);

        /// <summary>
        /// Returns an int flag that the Aux property turns into a bool.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetAux", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iGetAux(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoSetAux", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetAux(UIntPtr hStationCel, int nVal) ;

        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetQuota", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern double iGetQuota(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoSetQuota", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetQuota(UIntPtr hStationCel, double dVal);
        /// <summary>
        /// Its int result is discarded by GetAuxData.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoGetAuxData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iGetAuxData(UIntPtr hStationCel, StringBuilder csStaz1, StringBuilder csStaz2, out double dAllAux);

        [DllImport("analistjobs.dll", EntryPoint = "anAllineamentoSetAuxData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iSetAuxData(UIntPtr hStationCel, [MarshalAs(UnmanagedType.LPWStr)] string csStaz1, [MarshalAs(UnmanagedType.LPWStr)] string csStaz2, double dAllAux);

        /// <summary>
        /// Forwards both station names and the auxiliary value unchanged, with no check on the
        /// caller's input.
        /// </summary>
        public void SetAuxData(string csStaz1, string csStaz2, double dAllAux)
        {
            iSetAuxData(m_hHandle, csStaz1, csStaz2, dAllAux);
        }
        /// <summary>
        /// Uses 100-character buffers, smaller than the 256 used by GetData. The outputs are
        /// whatever the buffers and dAllAux hold after the call.
        /// </summary>
        public void GetAuxData(out string csStaz1, out string csStaz2, out double dAllAux)
        {
			StringBuilder sbStaz1 = new StringBuilder(100);
			StringBuilder sbStaz2 = new StringBuilder(100);

			iGetAuxData(m_hHandle, sbStaz1, sbStaz2, out dAllAux);
            csStaz1 = sbStaz1.ToString();
            csStaz2 = sbStaz2.ToString();
        }
		/// <summary>
		/// Not cached: every read or write is a separate native call.
		/// </summary>
		public double Quota
        {
			get { return iGetQuota(m_hHandle); }

			set { iSetQuota(m_hHandle, value); }
        }
        /// <summary>
        /// Only a native value of exactly 1 reads as true, so 2 or -1 read as false. The setter
        /// writes only 1 or 0, so values set through this property always read back as they were
        /// set.
        /// </summary>
        public bool Aux
        {
            get
            {
                int nVal = iGetAux(m_hHandle);
                if (nVal != 1)
                {
                    return false;
                }
                return true;
            }
            set
            {
                int nVal = 0;
                if (value)
                {
                    nVal = 1;
                }
                iSetAux(m_hHandle, nVal);
            }
        }
		/// <summary>
		/// The three strings come back through 256-character buffers, and the angle is written
		/// directly by the native call.
		/// </summary>
		public void GetData(out string csName, out string csAll, out string csCom, out double pdCorrAng)
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbAll = new StringBuilder(256);
            StringBuilder sbComm = new StringBuilder(256);

            iGetData(m_hHandle, sbName, sbAll, sbComm, out pdCorrAng);
            csName = sbName.ToString();
            csAll = sbAll.ToString();
            csCom = sbComm.ToString();

        }

		/// <summary>
		/// Clears the native contents behind the handle through iDeleteContents; the wrapper object
		/// and its handle stay as they are.
		/// </summary>
		public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }

		/// <summary>
		/// dDist goes into the native alignment slot. The returned handle is wrapped as it comes,
		/// and a zero handle gives an AnSquadro whose constructor does not store it.
		/// </summary>
		public AnSquadro AddSquadro(string csName, double dDist, double dSquadro, string csComm)
        {
            UIntPtr hHandle = iAddSquadro(m_hHandle, csName, dDist, dSquadro, csComm);
            AnSquadro pMySquadro = new AnSquadro(hHandle);
            return pMySquadro;
        }

		public void SetData(string csName, string csAll, string csCom, double dCorrAng)
        {
            iSetData(m_hHandle, csName, csAll, csCom, dCorrAng);
        }

		/// <summary>
		/// GetItems uses this count as the upper bound of its index loop.
		/// </summary>
		public int GetPointsCount()
        {
            int nRes = iGetPointsCount(m_hHandle);
            return nRes;
        }
		/// <summary>
		/// Empties cList first, then appends in index order from 0 to count-1, so a count of 0
		/// leaves the list empty. Each call builds new wrapper objects, so two calls give separate
		/// instances for the same native items.
		/// </summary>
		public void GetItems(List<AnSquadro> cList)
        {
            cList.Clear();

            int nCount = this.GetPointsCount();

            for (int i = 0; i < nCount; i++)
            {
                UIntPtr p = GetPointAt(m_hHandle, i);
                AnSquadro cItem = new AnSquadro(p);
                cList.Add(cItem);
            }
        }
		/// <summary>
		/// The getter reads the whole record and returns its second string. The setter replaces
		/// only that string and writes back the name, comment and angle it just read.
		/// </summary>
		public string Allin
        {
			get
			{
				string csName, csAll, csCom;
				double pdVal = 0;
				GetData(out csName, out csAll, out csCom, out pdVal);
				csName = csAll;
				return csName;
			}

			set
			{
				string csName, csAll, csCom;
				double pdVal = 0;
				GetData(out csName, out csAll, out csCom, out pdVal);
				SetData(csName, value, csCom, pdVal);
			}
		}
        /// <summary>
        /// Same read-modify-write as Allin, but only the first string is replaced.
        /// </summary>
        public string Name
        {
			get
			{
				string csName, csAll, csCom;
				double pdVal = 0;
				GetData(out csName, out csAll, out csCom, out pdVal);
				return csName;
			}

			set
			{
				string csName, csAll, csCom;
				double pdVal = 0;
				GetData(out csName, out csAll, out csCom, out pdVal);
				SetData(value, csAll, csCom, pdVal);
			}
		}

        /// <summary>
        /// The setter reads the record first so the three strings survive. The pdVal initializer is
        /// overwritten by GetData, and value goes to SetData directly.
        /// </summary>
        public double CorrAng
        {
			get
			{
				string csName, csAll, csCom;
				double pdVal = 0;
				GetData(out csName, out csAll, out csCom, out pdVal);
				return pdVal;
			}

			set
			{
				string csName, csAll, csCom;
				double pdVal = value;
				GetData(out csName, out csAll, out csCom, out pdVal);
				SetData(csName, csAll, csCom, value);
			}
		}
        /// <summary>
        /// Read-only. It joins the name and alignment string with a hyphen, so "A1" and "12" give
        /// "A1-12", and an empty alignment gives "A1-".
        /// </summary>
        public string ColoredName
        {
            get
            {
                string csName, csAll, csCom;
                double pdVal = 0;
                GetData(out csName, out csAll, out csCom, out pdVal);
                csName = csName + "-" + csAll;
                return csName;
            }
        }

        /// <summary>
        /// A zero handle returns early, so m_hHandle keeps whatever value AnObject gives it.
        /// </summary>
        public AnAllineamento(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }

    }
}
