using System.Collections.Generic;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Punti di ingresso chiamati dall'host (Norrimex, AnTAFMng): TalteVia.Program.ITF_*
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// apre TalteVia sulla ricerca PF
        /// </summary>
        public static void ITF_TALTEVIA(IWin32Window cOwner)
        {
            using (ItfMainFrm cFrm = new ItfMainFrm())
            {
                cFrm.ShowDialog(cOwner);
            }
        }

        /// <summary>
        /// apre TalteVia sulla creazione delle monografie
        /// </summary>
        public static void ITF_MONOGRAF(IWin32Window cOwner)
        {
            using (ItfMainFrm cFrm = new ItfMainFrm())
            {
                cFrm.ViewMonograf();
                cFrm.ShowDialog(cOwner);
            }
        }

        /// <summary>
        /// PF elencate dall'host in anlstmp.xml: con bShow le mostra e restituisce quelle della
        /// griglia alla chiusura, altrimenti restituisce quelle trovate nei file TAF
        /// </summary>
        public static List<ItfTAF> ITF_LPF(IWin32Window cOwner, bool bShow)
        {
            List<ItfTAF> cTAFList, cFiducialiList;
            List<string> cCodeComuni, cProvince;
            ItfTAFManagement cMng = new ItfTAFManagement();
            if (!cMng.GetFiducialiFromFile(out cTAFList, out cFiducialiList, out cCodeComuni, out cProvince))
                return new List<ItfTAF>();
            if (!bShow)
                return cFiducialiList;
            using (ItfMainFrm cFrm = new ItfMainFrm())
            {
                cFrm.ViewTAF(cTAFList, cFiducialiList, cCodeComuni, cProvince);
                cFrm.ShowDialog(cOwner);
                return cFrm.TAFSelectedList;
            }
        }

        /// <summary>
        /// misurate elencate dall'host in anlstmp.xml (PF1$PF2 con la distanza rilevata)
        /// </summary>
        public static void ITF_LMIS(IWin32Window cOwner)
        {
            List<string> cFiducialiNames;
            List<ItfDist> cMisureList;
            ItfTAFManagement cMng = new ItfTAFManagement();
            if (!cMng.GetMisurateFromFile(out cFiducialiNames, out cMisureList))
                return;
            using (ItfMainFrm cFrm = new ItfMainFrm())
            {
                cFrm.ViewMisurate(cFiducialiNames, cMisureList);
                cFrm.ShowDialog(cOwner);
            }
        }
    }
}
