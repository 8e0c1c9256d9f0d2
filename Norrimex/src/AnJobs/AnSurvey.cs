/*
 * Wraps the analistjobs.dll survey functions in instance methods that act on one survey handle.
 * SetEngine has to run first. It stores the engine handle and gets the survey handle from
 * Melbelix.iGetSurvey; every other method passes that survey handle to a P/Invoke entry point,
 * except AddPF, which passes the engine handle. Native integer results become bool, returned
 * handles are wrapped in item classes, and text comes back through StringBuilder buffers of
 * capacity 256. The list readers pair a count call with collectionGetAtIndex and pick a wrapper
 * class from the type code each position reports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AnJobs
{
    /// <summary>
    /// There is no constructor logic. Until SetEngine receives a nonzero handle, both stored
    /// handles stay UIntPtr.Zero, and every wrapper passes zero to the native side.
    /// </summary>
    public class AnSurvey
    {
        /// <summary>
        /// All imports share the same settings. Cdecl is the calling convention, CharSet.Unicode
        /// marshals every string and StringBuilder as UTF-16, and ExactSpelling makes the runtime
        /// look up the entry point name exactly, without trying A or W suffixed variants. This
        /// import is private and is reached through the public Clear method.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyClear", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void Clear(UIntPtr hSurvey);

        /// <summary>
        /// Returns an Int32 status, and InsertItemAfter counts only a value of exactly 1 as
        /// success.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyInsertItemAfter", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyInsertItemAfter(UIntPtr hSurvey, UIntPtr hItemBase, UIntPtr hItem);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyRemoveItem", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyRemoveItem(UIntPtr hSurvey, UIntPtr hItem);

        /// <summary>
        /// RemoveItem and DeleteItem both pass the item's m_hHandle here, and both count only a
        /// status of exactly 1 as success.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyDeleteItem", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyDeleteItem(UIntPtr hSurvey, UIntPtr hItem);

        /// <summary>
        /// This import is private. FindParticella keeps null or empty names away from it and wraps
        /// a nonzero result.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyFindParticella", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iFindParticella(UIntPtr hSurvey, string csName);

        /// <summary>
        /// The Add imports return a new native item handle. The wrappers for polygons, polygonals,
        /// PF points, relazioni, commenti and allineamenti treat UIntPtr.Zero as failure and return
        /// null.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddPolygon", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddPolygon(UIntPtr hSurvey, string csName, Int32 nType);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddPolygonal", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        protected static extern UIntPtr iSurveyAddPolygonal(UIntPtr hSurvey);

        /// <summary>
        /// AddStationCel and AddStationGps wrap the handle these two return without comparing it to
        /// zero.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddStationCel", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddStationCel(UIntPtr hSurvey, string csName, string csCom, double dHStrum);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddStationGps", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddStationGps(UIntPtr hSurvey, string csName, double dHStrum, double dX, double dY, double dZ, string csCom);

        //Collection
        [DllImport("analistjobs.dll", EntryPoint = "anCollectionGetAtIndex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr collectionGetAtIndex(int nPos, out Int32 nType);

        /// <summary>
        /// These counts bound the index loops in GetEstratto, GetProposta and GetItems.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetEstrattoItemCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 surveyGetEstrattoItemCount(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetPropostaItemCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 surveyGetPropostaItemCount(UIntPtr hSurvey);

        /// <summary>
        /// nType is a filter, and its callers are GetItems and GetItemByTypeCount.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetItemByTypeCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 surveyGetItemByTypeCount(UIntPtr hSurvey, Int32 nType);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyDeleteSubItemByNameType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 surveyDeleteSubItemByNameType(UIntPtr hSurvey, string csName, Int32 nType, string csSubObjName);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyDeleteItemByNameType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 surveyDeleteItemByNameType(UIntPtr hSurvey, string csName, Int32 nType);

        /// <summary>
        /// csNewName is an output buffer, and its size is the capacity of the StringBuilder the
        /// caller passes.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetNewName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyGetNewName(UIntPtr hSurvey, string csStationName, System.Text.StringBuilder csNewName);

        /// <summary>
        /// The native call fills eight output buffers in the order listed, and GetRiga0 passes a
        /// StringBuilder of capacity 256 for each one.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetRiga0", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyGetRiga0(UIntPtr hSurvey, System.Text.StringBuilder csbAnno, System.Text.StringBuilder csbProt, System.Text.StringBuilder csbCodCom, System.Text.StringBuilder csbFoglio, System.Text.StringBuilder csbMappale, System.Text.StringBuilder csbTecnico, System.Text.StringBuilder csbProf, System.Text.StringBuilder csbProv);

        /// <summary>
        /// The parameters are in the same order as GetRiga0's buffers, so a value read from one
        /// field goes back into the same field.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveySetRiga0", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveySetRiga0(UIntPtr hSurvey, string csbAnno, string csbProt, string csbCodCom, string csbFoglio, string csbMappale, string csbTecnico, string csbProf, string csbProv);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveySetRiga9ex", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveySetRiga9ex(UIntPtr hSurvey, string csAgg);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyGetRiga9", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveyGetRiga9(UIntPtr hSurvey, System.Text.StringBuilder csQuota, System.Text.StringBuilder csPrecLin, System.Text.StringBuilder csPrecAng, System.Text.StringBuilder csEstMedia, System.Text.StringBuilder csVer, System.Text.StringBuilder csTipoAgg, System.Text.StringBuilder csNote);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveySetRiga9", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iSurveySetRiga9(UIntPtr hSurvey, string csQuota, string csPrecLin, string csPrecAng, string csEstMedia, string csVer, string csTipoAgg, string csNote);

        /// <summary>
        /// This import takes the engine handle, not the survey handle, even though it is exposed
        /// under a survey name. AddPF is the only wrapper that passes m_hEngine.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anEngineCreatePF", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddPF(UIntPtr hEngine, string csName, double dNord, double dEst, Int32 nAtt, string csCom);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddAllineamento", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddAllineamento(UIntPtr hSurvey, string csName, string csAllineamento, string csComm, double dCorrAng);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddCommento", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddCommento(UIntPtr hSurvey, string csComm);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyAddRelazione", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iSurveyAddRelazione(UIntPtr hSurvey, string csComm);

        /// <summary>
        /// These two clear only the Estratto and Proposta collections, and the private Clear import
        /// is a separate entry point.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyEstrattoClear", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iEstrattoClear(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", EntryPoint = "anSurveyPropostaClear", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 iPropostaClear(UIntPtr hSurvey);

        //Estratto
        [DllImport("analistjobs.dll", EntryPoint = "anSurveyEstrattoGetRaster", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern Int32 iSurveyEstrattoGetRaster(UIntPtr hSurvey, out double dOrgX, out double dOrgY, out double dScale, out double dRot);

        #region Public

        /// <summary>
        /// A zero handle is ignored and leaves both stored handles unchanged, so an earlier working
        /// pair is kept. A nonzero engine always derives a fresh survey handle, which keeps
        /// m_hSurvey in step with m_hEngine.
        /// </summary>
        public void SetEngine(UIntPtr hEngine)
        {
            if (hEngine == UIntPtr.Zero) return;
            m_hEngine = hEngine;
            m_hSurvey = Melbelix.iGetSurvey(m_hEngine);
        }

        /// <summary>
        /// Allocates one buffer per field, lets the native call fill them, then copies each into
        /// its out string. The native return value is not inspected, so the method returns true
        /// whenever the call completes. A field the native side does not write comes back as an
        /// empty string, because each StringBuilder starts empty.
        /// </summary>
        public bool GetRiga0(out string csAnno, out string csProt, out string csCodCom, out string csFoglio, out string csMappale, out string csTecnico, out string csProf, out string csProv)
        {
            // The capacity of 256 sets the size of the buffer the marshaller passes for each
            // field.
            System.Text.StringBuilder csbAnno = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbProt = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbCodCom = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbFoglio = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbMappale = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbTecnico = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbProf = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbProv = new System.Text.StringBuilder(256);
            iSurveyGetRiga0(m_hSurvey, csbAnno, csbProt, csbCodCom, csbFoglio, csbMappale, csbTecnico, csbProf, csbProv);
            csAnno = csbAnno.ToString();
            csProt = csbProt.ToString();
            csCodCom = csbCodCom.ToString();
            csFoglio = csbFoglio.ToString();
            csMappale = csbMappale.ToString();
            csTecnico = csbTecnico.ToString();
            csProf = csbProf.ToString();
            csProv = csbProv.ToString();
            return true;
        }

        /// <summary>
        /// Maps the native status to bool: 0 gives false, and any other value, including a negative
        /// one, gives true. SetRiga0 and SetRiga9 use the same rule.
        /// </summary>
        public bool SetRiga9ex(string csData)
        {
            int nI = AnSurvey.iSurveySetRiga9ex(m_hSurvey, csData);
            if (nI == 0) return false;
            return true;
        }

        public bool SetRiga0(string csAnno, string csProt, string csCodCom, string csFoglio, string csMappale, string csTecnico, string csProf, string csProv)
        {
            int nI = AnSurvey.iSurveySetRiga0(m_hSurvey, csAnno, csProt, csCodCom, csFoglio, csMappale, csTecnico, csProf, csProv);
            if (nI == 0) return false;
            return true;
        }

        /// <summary>
        /// The native Int32 result is dropped, so callers get no signal about the outcome.
        /// PropostaClear below behaves the same way.
        /// </summary>
        public void EstrattoClear()
        {
            AnSurvey.iEstrattoClear(m_hSurvey);
        }

        public void PropostaClear()
        {
            AnSurvey.iPropostaClear(m_hSurvey);
        }

        /// <summary>
        /// The four doubles are filled through out marshalling and are handed back even when the
        /// status is 0. Test the bool before using them, because this wrapper does not reset them
        /// on failure.
        /// </summary>
        public bool EstrattoGetRaster(out double dOrgX, out double dOrgY, out double dScale, out double dRot)
        {
            int nI = AnSurvey.iSurveyEstrattoGetRaster(m_hSurvey, out dOrgX, out dOrgY, out dScale, out dRot);
            if (nI == 0) return false;
            return true;
        }

        /// <summary>
        /// Follows the GetRiga0 pattern with seven 256-capacity buffers and returns true once the
        /// native call returns, whatever its status.
        /// </summary>
        public bool GetRiga9(out string csQuota, out string csPrecLin, out string csPrecAng, out string csEstMedia, out string csVer, out string csTipoAgg, out string csNote)
        {
            System.Text.StringBuilder csbQuota = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbPrecLin = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbPrecAng = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbEstMedia = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbVer = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbTipoAgg = new System.Text.StringBuilder(256);
            System.Text.StringBuilder csbNote = new System.Text.StringBuilder(256);
            AnSurvey.iSurveyGetRiga9(m_hSurvey, csbQuota, csbPrecLin, csbPrecAng, csbEstMedia, csbVer, csbTipoAgg, csbNote);
            csQuota = csbQuota.ToString();
            csPrecLin = csbPrecLin.ToString();
            csPrecAng = csbPrecAng.ToString();
            csEstMedia = csbEstMedia.ToString();
            csVer = csbVer.ToString();
            csTipoAgg = csbTipoAgg.ToString();
            csNote = csbNote.ToString();
            return true;
        }

        /// <summary>
        /// Any nonzero status counts as success, so a status of 0 is the only way this reports
        /// false.
        /// </summary>
        public bool SetRiga9(string csQuota, string csPrecLin, string csPrecAng, string csEstMedia, string csVer, string csTipoAgg, string csNote)
        {
            int nI = AnSurvey.iSurveySetRiga9(m_hSurvey, csQuota, csPrecLin, csPrecAng, csEstMedia, csVer, csTipoAgg, csNote);
            if (nI == 0) return false;
            return true;
        }

        /// <summary>
        /// A zero handle from the native call becomes null. Otherwise the new handle is wrapped in
        /// an AnPolygon that refers to the item now held by the survey.
        /// </summary>
        public AnPolygon AddPolygon(string csName, int nType)
        {
            UIntPtr hPoly = AnSurvey.iSurveyAddPolygon(m_hSurvey, csName, nType);
            if (hPoly == UIntPtr.Zero) return null;
            AnPolygon cPoly = new AnPolygon(hPoly);
            return cPoly;
        }

        /// <summary>
        /// Uses the protected import and the same zero-to-null rule as AddPolygon.
        /// </summary>
        public AnPolygonal AddPolygonal()
        {
            UIntPtr hPolyg = AnSurvey.iSurveyAddPolygonal(m_hSurvey);
            if (hPolyg == UIntPtr.Zero) return null;
            AnPolygonal cPolyg = new AnPolygonal(hPolyg);
            return cPolyg;
        }

        /// <summary>
        /// The handle is wrapped as returned, so this method never returns null. If the native add
        /// gives UIntPtr.Zero, the result is an AnStationCel holding that zero handle.
        /// AddStationGps below does the same.
        /// </summary>
        public AnStationCel AddStationCel(string csName, string csCom, double dHStrum)
        {
            UIntPtr hStat = AnSurvey.iSurveyAddStationCel(m_hSurvey, csName, csCom, dHStrum);
            AnStationCel cStat = new AnStationCel(hStat);
            return cStat;
        }

        public AnStationGPS AddStationGps(string csName, double dHStrum, double dX, double dY, double dZ, string csCom)
        {
            UIntPtr hStat = AnSurvey.iSurveyAddStationGps(m_hSurvey, csName, dHStrum, dX, dY, dZ, csCom);
            AnStationGPS cStat = new AnStationGPS(hStat);
            return cStat;
        }

        /// <summary>
        /// csSubObjType is passed as the native csSubObjName argument. Status 0 means false, and
        /// anything else means true.
        /// </summary>
        public bool DeleteSubItemByNameType(string csName, int nType, string csSubObjType)
        {
            int nI = AnSurvey.surveyDeleteSubItemByNameType(m_hSurvey, csName, nType, csSubObjType);
            if (nI == 0) return false;
            return true;
        }

        public bool DeleteItemByNameType(string csName, int nType)
        {
            int nI = AnSurvey.surveyDeleteItemByNameType(m_hSurvey, csName, nType);
            if (nI == 0) return false;
            return true;
        }

        /// <summary>
        /// This uses a stricter rule than the name-based deletes: only a status of exactly 1 counts
        /// as true. A status of 2 or -1 gives false here, where DeleteItemByNameType would report
        /// true.
        /// </summary>
        public bool DeleteItem(AnObject cItem)
        {
            // Reads the m_hHandle field directly, while InsertItemAfter uses the Handle member. A
            // null cItem throws before any native call.
            int nI = AnSurvey.iSurveyDeleteItem(m_hSurvey, cItem.m_hHandle);
            if (nI == 1) return true;
            return false;
        }

        /// <summary>
        /// Same status rule as DeleteItem, but the call goes to a different entry point,
        /// anSurveyRemoveItem.
        /// </summary>
        public bool RemoveItem(AnObject cItem)
        {
            int nI = AnSurvey.iSurveyRemoveItem(m_hSurvey, cItem.m_hHandle);
            if (nI == 1) return true;
            return false;
        }

        /// <summary>
        /// cItemBase marks the position, and the native call places cItem after it. A null for
        /// either argument throws NullReferenceException before the native side is reached.
        /// </summary>
        public bool InsertItemAfter(AnObject cItemBase, AnObject cItem)
        {
            Int32 nI = AnSurvey.iSurveyInsertItemAfter(m_hSurvey, cItemBase.Handle, cItem.Handle);
            if (nI == 1) return true;
            return false;
        }

        /// <summary>
        /// Empties the caller's list first, so a count of zero leaves it empty. Positions 0 to
        /// count-1 are read, and only entries reporting type code 256 are wrapped as AnPolygon. For
        /// example, three entries with types 256, 32 and 256 give a list of two polygons.
        /// </summary>
        public void GetEstratto(List<AnObject> cList)
        {
            Int32 nType;
            cList.Clear();
            int nCount = AnSurvey.surveyGetEstrattoItemCount(m_hSurvey);
            for (int nPos = 0; nPos < nCount; nPos++)
            {
                // Only the position goes into this call, not the survey handle. The loop runs it
                // right after the count call and keeps the position below that count.
                UIntPtr hObj = AnSurvey.collectionGetAtIndex(nPos, out nType);
                if (nType == 256)
                {
                    AnPolygon cPoly = new AnPolygon(hObj);
                    cList.Add(cPoly);
                }
            }
        }

        /// <summary>
        /// Same steps as GetEstratto, but the count comes from the Proposta collection, and again
        /// only type 256 entries are kept.
        /// </summary>
        public void GetProposta(List<AnObject> cList)
        {
            Int32 nType;
            cList.Clear();
            int nCount = AnSurvey.surveyGetPropostaItemCount(m_hSurvey);
            for (int nPos = 0; nPos < nCount; nPos++)
            {
                UIntPtr hObj = AnSurvey.collectionGetAtIndex(nPos, out nType);
                if (nType == 256)
                {
                    AnPolygon cPoly = new AnPolygon(hObj);
                    cList.Add(cPoly);
                }
            }
        }

        /// <summary>
        /// nType sets which items the native side counts. The type code reported at each position
        /// then picks the wrapper: 65536 gives AnPolygonal, 4 AnStationGPS, 2 AnStationCel, 1024
        /// AnStationPF, 8192 AnRelazione, 4096 AnCommento, 256 AnPolygon and 32 AnAllineamento. Any
        /// other code is skipped, so the list can end up shorter than the count.
        /// </summary>
        public void GetItems(Int32 nType, List<AnObject> cList)
        {
            Int32 nTypeOut;
            cList.Clear();
            Int32 nCount = AnSurvey.surveyGetItemByTypeCount(m_hSurvey, nType);
            for (Int32 nPos = 0; nPos < nCount; nPos++)
            {
                UIntPtr hObj = AnSurvey.collectionGetAtIndex(nPos, out nTypeOut);
                // The chain tests for exact equality, so a code that combines two of these values,
                // such as 258, matches no branch and is dropped.
                if (nTypeOut == 65536)
                {
                    AnPolygonal cPolg = new AnPolygonal(hObj);
                    cList.Add(cPolg);
                }
                else if (nTypeOut == 4)
                {
                    AnStationGPS cStatGps = new AnStationGPS(hObj);
                    cList.Add(cStatGps);
                }
                else if (nTypeOut == 2)
                {
                    AnStationCel cStatCel = new AnStationCel(hObj);
                    cList.Add(cStatCel);
                }
                else if (nTypeOut == 1024)
                {
                    AnStationPF cStatPF = new AnStationPF(hObj);
                    cList.Add(cStatPF);
                }
                else if (nTypeOut == 8192)
                {
                    AnRelazione cRel = new AnRelazione(hObj);
                    cList.Add(cRel);
                }
                else if (nTypeOut == 4096)
                {
                    AnCommento cCom = new AnCommento(hObj);
                    cList.Add(cCom);
                }
                else if (nTypeOut == 256)
                {
                    AnPolygon cPoly = new AnPolygon(hObj);
                    cList.Add(cPoly);
                }
                else if (nTypeOut == 32)
                {
                    AnAllineamento cAlli = new AnAllineamento(hObj);
                    cList.Add(cAlli);
                }
            }
        }

        /// <summary>
        /// Returns the native count unchanged. Paired with GetItemFromCollection, it lets a caller
        /// walk the items without creating wrappers.
        /// </summary>
        public Int32 GetItemByTypeCount(Int32 nType)
        {
            Int32 nCount = AnSurvey.surveyGetItemByTypeCount(m_hSurvey, nType);
            return nCount;
        }

        /// <summary>
        /// Despite its name, nCount is the position to read, not a count. The handle and type code
        /// come back unwrapped, so the caller decides which class to build.
        /// </summary>
        public UIntPtr GetItemFromCollection(Int32 nCount, out Int32 nType)
        {
            UIntPtr hObj = AnSurvey.collectionGetAtIndex(nCount, out nType);
            return hObj;
        }

        /// <summary>
        /// csNewName is set to empty first, so the out parameter has a defined value on the false
        /// path. A status of 0 returns false without reading the buffer; otherwise the text written
        /// into the 256-capacity buffer is returned.
        /// </summary>
        public bool GetNewName(string csStationName, out string csNewName)
        {
            csNewName = string.Empty;
            System.Text.StringBuilder csbNewName = new System.Text.StringBuilder(256);
            Int32 nI = AnSurvey.iSurveyGetNewName(m_hSurvey, csStationName, csbNewName);
            if (nI == 0) return false;
            csNewName = csbNewName.ToString();
            return true;
        }

        /// <summary>
        /// The instance method and the import share a name but differ in parameters, so the call
        /// with a handle resolves to the static import, not to this method.
        /// </summary>
        public void Clear()
        {
            AnSurvey.Clear(m_hSurvey);
        }

        /// <summary>
        /// Passes m_hEngine rather than m_hSurvey, so it depends on SetEngine having stored a
        /// nonzero engine. A zero result gives null.
        /// </summary>
        public AnPointPF AddPF(string csName, double dNord, double dEst, Int32 nAtt, string csComm)
        {
            UIntPtr hPF = AnSurvey.iSurveyAddPF(m_hEngine, csName, dNord, dEst, nAtt, csComm);
            if (hPF == UIntPtr.Zero) return null;
            AnPointPF cPF = new AnPointPF(hPF);
            return cPF;
        }

        /// <summary>
        /// Returns null on a zero handle and an AnRelazione wrapper otherwise. AddCommento and
        /// AddAllineamento below follow the same rule.
        /// </summary>
        public AnRelazione AddRelazione(string csComm)
        {
            UIntPtr hSolu = AnSurvey.iSurveyAddRelazione(m_hSurvey, csComm);
            if (hSolu == UIntPtr.Zero) return null;
            AnRelazione cSolu = new AnRelazione(hSolu);
            return cSolu;
        }

        public AnCommento AddCommento(string csComm)
        {
            UIntPtr hComm = AnSurvey.iSurveyAddCommento(m_hSurvey, csComm);
            if (hComm == UIntPtr.Zero) return null;
            AnCommento cComm = new AnCommento(hComm);
            return cComm;
        }

        /// <summary>
        /// csAllineamento, csComm and dCorrAng go to the native call unchanged and in that order,
        /// after the survey handle and name.
        /// </summary>
        public AnAllineamento AddAllineamento(string csName, string csAllineamento, string csComm, double dCorrAng)
        {
            UIntPtr hAlli = AnSurvey.iSurveyAddAllineamento(m_hSurvey, csName, csAllineamento, csComm, dCorrAng);
            if (hAlli == UIntPtr.Zero) return null;
            AnAllineamento cAlli = new AnAllineamento(hAlli);
            return cAlli;
        }

        /// <summary>
        /// Null or empty names return false before the native search runs. cPart is set to null
        /// first, so it is defined on every false return, and only a nonzero handle produces a
        /// wrapper and true.
        /// </summary>
        public bool FindParticella(string csName, out AnParticella cPart)
        {
            cPart = null;
            if (string.IsNullOrEmpty(csName)) return false;
            UIntPtr hPart = AnSurvey.iFindParticella(m_hSurvey, csName);
            if (hPart == UIntPtr.Zero) return false;
            cPart = new AnParticella(hPart);
            return true;
        }
        #endregion

        #region Private

        /// <summary>
        /// Engine handle stored by SetEngine. It is used directly only by AddPF and to derive
        /// m_hSurvey.
        /// </summary>
        private UIntPtr m_hEngine = UIntPtr.Zero;
        /// <summary>
        /// Survey handle taken from the engine in SetEngine and passed to every other native call.
        /// It stays UIntPtr.Zero until SetEngine succeeds.
        /// </summary>
        private UIntPtr m_hSurvey = UIntPtr.Zero;

        #endregion
    }
}
