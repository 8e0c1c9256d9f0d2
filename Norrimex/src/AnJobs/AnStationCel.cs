/*
 * Wraps a native station in analistjobs.dll and the points attached to it, through the handle
 * inherited from AnObject. Name, comment and instrument height can be read and written one at a
 * time through their own entry points, or together through StationCelGetData and
 * StationCelSetData. Points are added with AddPoint, which derives a fix flag from the elevation
 * value, and are listed as AnPointCel wrappers by GetItems. Items can be found or deleted by name,
 * and SetStation can re-point the wrapper to another native station.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace AnJobs
{
    public class AnStationCel : AnObject
    {
        /// <summary>
        /// Deletes by name rather than by index; DeleteItem maps its int result to a bool.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationDeleteItem", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int  iDeleteItem(UIntPtr hStationCel, [MarshalAs(UnmanagedType.LPWStr)] string csName);

		/// <summary>
		/// The public Find(string) overload calls this one, and C# tells them apart by their
		/// argument lists.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint = "anStationCelFind", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		static extern int Find(UIntPtr hStationCel, [MarshalAs(UnmanagedType.LPWStr)] string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iDeleteContents(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iStationCelGetData(UIntPtr hStationCel, StringBuilder csName, StringBuilder csCom, out double pdHStrum);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelSetData", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void iStationCelSetData(UIntPtr hStationCel, [MarshalAs(UnmanagedType.LPWStr)] string csName, [MarshalAs(UnmanagedType.LPWStr)] string csCom, double dHStrum);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetHStrum", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Double GetHStrum(UIntPtr hStationCel);

        /// <summary>
        /// The Double it returns is discarded by the HStrum setter.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationCelSetHStrum", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Double SetHStrum(UIntPtr hStationCel, double dVal);

        /// <summary>
        /// Its int result is ignored by the Name getter, which returns whatever the buffer holds.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int StationCelGetName(UIntPtr hStationCel, StringBuilder csValue);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelSetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void StationCelSetName(UIntPtr hStationCel, String csName);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetComm", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int StationCelGetComm(UIntPtr hStationCel, StringBuilder csValue);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelSetComm", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void StationCelSetComm(UIntPtr hStationCel, String csData);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int StationCelGetPointsCount(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", EntryPoint = "anStationCelGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr StationCelGetPointAt(UIntPtr hStationCel, int nIndex);

        /// <summary>
        /// nFix is derived by AddPoint, and dQ is still passed along as given.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationCelAddPoint", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iStationCelAddPoint(UIntPtr hStationCel, string csName, string csCom, Double dAngOriz, Double dAngVert, Double dDistInc, Double dHPrism, int nFix, Double dQ);

        /// <summary>
        /// Empties the station's native contents; the handle itself stays valid on this side.
        /// </summary>
        public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }

        /// <summary>
        /// Any nonzero native result counts as success, not just 1.
        /// </summary>
        public bool DeleteItem(string  csName)
        {
            int nRes = iDeleteItem(m_hHandle, csName);
            if(nRes == 0)
            {
                return false;
            }
            return true;
        }
        public int GetPointsCount()
        {
            return StationCelGetPointsCount(m_hHandle);
        }

		/// <summary>
		/// Stricter than DeleteItem: only a result of exactly 1 gives true, so 2 or -1 give false.
		/// </summary>
		public bool Find(string csName)
		{
			if (Find(m_hHandle, csName) == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears cList and refills it in native index order; a station with no points leaves it
		/// empty. Each call creates new AnPointCel objects.
		/// </summary>
		public void GetItems(List<AnPointCel> cList)
        {
            cList.Clear();
            int nCount = this.GetPointsCount();
            for (int i = 0; i < nCount; i++)
            {
                // Each point handle comes from this station's handle by index.
                UIntPtr p = StationCelGetPointAt(m_hHandle, i);
                AnPointCel cItem = new AnPointCel(p);
                cList.Add(cItem);
            }

        }

        /// <summary>
        /// Delegates to SetStation, so a zero handle is ignored here as well.
        /// </summary>
        public AnStationCel(UIntPtr hStation)
        {
            SetStation(hStation);
        }

        /// <summary>
        /// A zero argument is ignored, so a wrapper that already holds a station keeps its previous
        /// handle rather than being cleared.
        /// </summary>
        public void SetStation(UIntPtr hStation)
        {
            if (hStation == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hStation;
        }

        /// <summary>
        /// Reads name, comment and instrument height in one call, using 256-character buffers for
        /// the strings.
        /// </summary>
        public void StationCelGetData(out string csName, out string csCom, out double dHStrum)
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbComm = new StringBuilder(256);

            iStationCelGetData(m_hHandle, sbName, sbComm, out dHStrum);
            csName = sbName.ToString();
            csCom = sbComm.ToString();
        }

        /// <summary>
        /// Overwrites all three fields together, so an empty string passed for the comment replaces
        /// the stored one.
        /// </summary>
        public void StationCelSetData(string csName, string csCom, double dHStrum)
        {
            iStationCelSetData(m_hHandle, csName, csCom, dHStrum);
        }
        /// <summary>
        /// Reads and writes through the dedicated height entry points rather than through
        /// StationCelGetData.
        /// </summary>
        public double HStrum
        {
			get { return GetHStrum(m_hHandle); }

			set { SetHStrum(m_hHandle, value); }
        }
        /// <summary>
        /// Uses its own native entry points, so setting the name needs no read-modify-write of the
        /// other fields.
        /// </summary>
        public string Name
        {
			get
			{
				StringBuilder sbBuffer = new StringBuilder(256);
				StationCelGetName(m_hHandle, sbBuffer);
				return sbBuffer.ToString();
			}

			set { StationCelSetName(m_hHandle, value); }
        }
        /// <summary>
        /// Like Name, it reads through a 256-character buffer and writes directly.
        /// </summary>
        public string Comm
        {
			get
			{
				StringBuilder sbBuffer = new StringBuilder(256);
				StationCelGetComm(m_hHandle, sbBuffer);
				return sbBuffer.ToString();
			}

			set { StationCelSetComm(m_hHandle, value); }
        }

        /// <summary>
        /// dQ is compared exactly against 9999: 9999 gives nFix 0, while 120.5 or 9999.0001 gives
        /// nFix 1. The returned handle is wrapped without a check.
        /// </summary>
        public AnPointCel AddPoint(string csName, string csCom, double dAngOriz, double dAngVert, double dDistInc, double dHPrism, double dQ)
        {
            int nFix = 1;
            if (dQ == 9999)
            {
                nFix = 0;
            }
            UIntPtr hHandle = iStationCelAddPoint(m_hHandle, csName, csCom, dAngOriz, dAngVert, dDistInc, dHPrism, nFix, dQ);
            AnPointCel pMySquadro = new AnPointCel(hHandle);
            return pMySquadro;
        }

    }
}
