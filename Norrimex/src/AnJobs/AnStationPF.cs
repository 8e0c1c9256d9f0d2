using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AnJobs
{
    /// <summary>
    /// Semplice classe che mentiene l'elenco dei punti rilevati
    /// da una stazione.
    /// </summary>
    public class AnStationPF : AnObject
    {
        #region  Metodi importati

        /// <summary>
        /// Cancella tutti i punti dalla stazione
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFDeleteContents", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void iDeleteContents(UIntPtr hStationPF);

        /// <summary>
        /// Ottiene il numero di punti
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFGetPointsCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int iGetPointsCount(
            UIntPtr hStationPF);

        /// <summary>
        /// Ottiene il punto in base all'indice numerico
        /// </summary>
        /// <param name="hStationPF"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("analistjobs.dll", EntryPoint = "anStationPFGetPointAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static UIntPtr GetPointAt(
            UIntPtr hStationPF, int nIndex);
        #endregion

        #region  Metodi pubblici
        /// <summary>
        /// Cancella tutti i punti acquisiti
        /// </summary>
        public override void Clear()
        {
            // Removes the station's points on the native side. Wrappers already handed out still
            // hold their old handles.
            iDeleteContents(m_hHandle);
        }

        /// <summary>
        /// Ottiene il numero di vertici
        /// </summary>
        /// <returns></returns>
        public int GetPointsCount()
        {
            return iGetPointsCount(m_hHandle);
        }

        /// <summary>
        /// Ottiene l'elenco dei punti della stazione
        /// </summary>
        /// <param name="cList"></param>
        public void GetItems(List<AnPointPF> cList)
        {
            // The list is emptied first, so it mirrors the station's current points in native
            // index order.
            cList.Clear();
            int nC = GetPointsCount();
            for (int i = 0; i < nC; i++)
            {
                // A new wrapper is made for each handle. Two calls give different objects for the
                // same native point.
                UIntPtr hVertex = GetPointAt(m_hHandle, i);
                AnPointPF v = new AnPointPF(hVertex);
                cList.Add(v);
            }
        }
        #endregion

        #region  Costruttore/Distruttori
        /// <summary>
        /// A zero handle is ignored, as in the other wrappers.
        /// </summary>
        public AnStationPF(UIntPtr hStation)
        {
            if (hStation == new UIntPtr(0))
            {
                return;
            }
            m_hHandle = hStation;
        }
        #endregion

    }
}
