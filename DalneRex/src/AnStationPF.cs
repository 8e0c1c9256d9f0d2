/*
 * Wraps a native station object, held by handle, that owns an indexed list of points. Clear and
 * GetPointsCount pass straight through to native exports. GetItems walks the index range and wraps
 * each point handle in an AnPointPF.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DalneRex
{
    public class AnStationPF : AnObject
    {
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static void iDeleteContents(UIntPtr hStationPF);
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iGetPointsCount(UIntPtr hStationPF);
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static UIntPtr GetPointAt(UIntPtr hStationPF, int nIndex);

        public override void Clear()
        {
            iDeleteContents(m_hHandle);
        }

        public int GetPointsCount()
        {
            return iGetPointsCount(m_hHandle);
        }

        /// <summary>
        /// Empties cList first and reads the count once. It then asks for each index from 0 to
        /// count-1, so a count of 3 gives three GetPointAt calls and three new wrappers.
        /// </summary>
        public void GetItems(List<AnPointPF> cList)
        {
            cList.Clear();
            Int32 pCount = GetPointsCount();

            for (int i = 0; i < pCount; i++)
            {
                UIntPtr pVertex = GetPointAt(m_hHandle, i);
                AnPointPF cVertex = new AnPointPF(pVertex);
                cList.Add(cVertex);
            }
        }

        /// <summary>
        /// A zero handle skips the assignment, so this constructor leaves m_hHandle unassigned in
        /// that case.
        /// </summary>
        public AnStationPF(UIntPtr hStation)
        {
            if (hStation == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hStation;
        }

    }
}
