/*
 * Wraps a native station and its list of measured points. Name, comment and instrument height can
 * be read and written one at a time through dedicated exports, or together through
 * StationCelGetData and StationCelSetData, and both paths use the same handle. Points are created
 * with AddPoint, which wraps the returned handle in an AnPointCel, and are read back by count and
 * index in GetItems. DeleteItem and Find each take a name. SetStation lets an existing wrapper be
 * pointed at a different native station and ignores zero handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace DalneRex
{
    public class AnStationCel : AnObject
    {
        #region override

        /// <summary>
        /// Deletes the native contents behind the handle and leaves m_hHandle unchanged.
        /// </summary>
        public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }

        #endregion

        #region methods

        /// <summary>
        /// Treats any non-zero native result as success, while Find accepts only exactly 1. A
        /// native result of 2 would therefore be true here and false in Find.
        /// </summary>
        public bool DeleteItem(string csName)
        {
            if (iDeleteItem(m_hHandle, csName) == 0) return false;

            return true;
        }

        public int GetPointsCount()
        {
            return StationCelGetPointsCount(m_hHandle);
        }

        public bool Find(string csName)
        {
            // This call resolves by its argument types to the static import Find(UIntPtr, string),
            // not to this method recursively.
            if (Find(m_hHandle, csName) == 1) return true;

            return false;
        }

        /// <summary>
        /// The caller's list is cleared first and then filled with one new wrapper for each index
        /// from 0 to count - 1, so a count of 0 leaves it empty.
        /// </summary>
        public void GetItems(List<AnPointCel> cList)
        {
            cList.Clear();

            int nCount = GetPointsCount();
            for (int i=0; i<nCount; i++)
            {
                // Points are read through StationCelGetPointAt, so each handle belongs to this
                // station.
                UIntPtr hPoint = StationCelGetPointAt(m_hHandle, i);
                // Every entry is wrapped as a point.
                AnPointCel cP = new AnPointCel(hPoint);
                cList.Add(cP);
            }
        }

        #endregion

        #region membri di stazione

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationDeleteItem", ExactSpelling = true)]
        private static extern int iDeleteItem(UIntPtr hStationCel, string csName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelFind", ExactSpelling = true)]
        private static extern int Find(UIntPtr hStationCel, string csName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelDeleteContents", ExactSpelling = true)]
        private static extern void iDeleteContents(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode,
            EntryPoint = "anStationCelGetData", ExactSpelling = true)]
        private static extern void iStationCelGetData(UIntPtr hStationCel, StringBuilder csName, StringBuilder csCom, out double pdHStrum);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode,
            EntryPoint = "anStationCelSetData", ExactSpelling = true)]
        private static extern void iStationCelSetData(UIntPtr hStationCel, string csName, string csCom, double dHStrum);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelGetHStrum", ExactSpelling = true)]
        private static extern double GetHStrum(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelSetHStrum", ExactSpelling = true)]
        private static extern double SetHStrum(UIntPtr hStationCel, double dVal);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelGetName", ExactSpelling = true)]
        private static extern int StationCelGetName(UIntPtr hStationCel, StringBuilder csValue);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelSetName", ExactSpelling = true)]
        private static extern void StationCelSetName(UIntPtr hStationCel, string csName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelGetComm", ExactSpelling = true)]
        private static extern int StationCelGetComm(UIntPtr hStationCel, StringBuilder csValue);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelSetComm", ExactSpelling = true)]
        private static extern void StationCelSetComm(UIntPtr hStationCel, string csData);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelGetPointsCount", ExactSpelling = true)]
        private static extern int StationCelGetPointsCount(UIntPtr hStationCel);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelGetPointAt", ExactSpelling = true)]
        private static extern UIntPtr StationCelGetPointAt(UIntPtr hStationCel, int nIndex);

        /// <summary>
        /// nFix is worked out by AddPoint from dQ instead of being supplied by its callers.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Unicode,
                EntryPoint = "anStationCelAddPoint", ExactSpelling = true)]
        private static extern UIntPtr iStationCelAddPoint(UIntPtr hStationCel, string csName, string csCom,
            double dAngOriz, double dAngVert, double dDistInc, double dHPrism, int nFix, double dQ);


        #endregion

        #region construction
        /// <summary>
        /// Delegates to SetStation, so construction and later rebinding follow the same rule for
        /// zero handles.
        /// </summary>
        public AnStationCel(UIntPtr hStation)

        {
            SetStation(hStation);
        }
        #endregion

        /// <summary>
        /// Replaces the wrapped handle. A zero handle is ignored and the previous handle, if there
        /// is one, stays in place.
        /// </summary>
        public void SetStation(UIntPtr hStation)
        {
            if (hStation == UIntPtr.Zero) return;
            m_hHandle = hStation;
        }

        /// <summary>
        /// Reads name, comment and instrument height in one native call, using buffers with a
        /// capacity of 256 characters for the two strings.
        /// </summary>
        public void StationCelGetData(out string csName, out string csCom, out double dHStrum)
        {
            StringBuilder sbName = new StringBuilder(256);
            StringBuilder sbCom = new StringBuilder(256);

            iStationCelGetData(m_hHandle, sbName, sbCom, out dHStrum);

            csName = sbName.ToString();
            csCom = sbCom.ToString();
        }

        /// <summary>
        /// Writes all three fields in one call, unlike the single-field properties below.
        /// </summary>
        public void StationCelSetData(string csName, string csCom, double dHStrum)
        {
            iStationCelSetData(m_hHandle, csName, csCom, dHStrum);
        }

        /// <summary>
        /// Uses the dedicated height exports rather than the combined data record.
        /// </summary>
        public double HStrum
        {
            get
            {
                return GetHStrum(m_hHandle);
            }
            set
            {
                SetHStrum(m_hHandle, value);
            }
        }

        /// <summary>
        /// Reads through the dedicated name export into a buffer with a capacity of 256 characters.
        /// </summary>
        public string Name
        {
            get
            {
                StringBuilder csName = new StringBuilder(256);
                StationCelGetName(m_hHandle, csName);
                return csName.ToString();
            }
            set
            {
                StationCelSetName(m_hHandle, value);
            }
        }

        public string Comm
        {
            get
            {
                StringBuilder csName = new StringBuilder(256);
                StationCelGetComm(m_hHandle, csName);
                return csName.ToString();
            }
            set
            {
                StationCelSetComm(m_hHandle, value);
            }
        }

        /// <summary>
        /// Adds a point and returns its wrapper. nFix is 1 unless dQ compares exactly equal to
        /// 9999, in which case 0 is sent. For example, dQ = 9999 gives nFix 0, while 9999.5 or 0
        /// give 1. dQ itself is passed on unchanged in every case.
        /// </summary>
        public AnPointCel AddPoint(string csName, string csCom, double dAngOriz, double dAngVert,
            double dDistInc, double dHPrism, double dQ)
        {
            int nFix = 1;
            if (dQ == 9999) nFix = 0;
            UIntPtr hPoint=iStationCelAddPoint(m_hHandle, csName, csCom, dAngOriz, dAngVert, dDistInc, dHPrism, nFix, dQ);

            AnPointCel cPoint = new AnPointCel(hPoint);
            return cPoint;
        }

    }
}
