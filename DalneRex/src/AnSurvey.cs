/*
 * Wraps a native survey library so that managed code can read and edit one survey through handles.
 * SetEngine must be called first: it stores the engine handle and derives the survey handle from
 * it, and every later member passes one of those two handles to a native export. The Add methods
 * return managed wrappers built on the new handles. The list readers first call a native count
 * export, then fetch entries by index and keep only certain type codes. The Riga0 and Riga9 pairs
 * move text fields through fixed-size StringBuilder buffers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;


namespace DalneRex
{
    /// <summary>
    /// Holds no native resources of its own, only two handles, so the object is cheap to create and
    /// nothing is released when it is dropped. Each wrapper it returns shares the native item
    /// through its handle.
    /// </summary>
    public class AnSurvey
    {
        //------------------------------------------------------------
        // ALTRE FUNZIONI
        //-----------------------------------------------------------
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyClear")]
        private static extern void Clear(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyInsertItemAfter")]
        public static extern Int32 iSurveyInsertItemAfter(UIntPtr hSurvey, UIntPtr hItemBase, UIntPtr hItem);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyRemoveItem")]
        public static extern Int32 iSurveyRemoveItem(UIntPtr hSurvey, UIntPtr hItem);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyDeleteItem")]
        public static extern Int32 iSurveyDeleteItem(UIntPtr hSurvey, UIntPtr hItem);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyFindParticella")]
        private static extern UIntPtr iFindParticella(UIntPtr hSurvey, string csName);

        //------------------------------------------------------------
        // ADD
        //-----------------------------------------------------------
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddPolygon")]
        public static extern UIntPtr iSurveyAddPolygon(UIntPtr hSurvey, string csName, int nType);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddPolygonal")]
        protected static extern UIntPtr iSurveyAddPolygonal(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddStationCel")]
        public static extern UIntPtr iSurveyAddStationCel(UIntPtr hSurvey, string csName, string csCom, double dHStrum);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddStationGps")]
        public static extern UIntPtr iSurveyAddStationGps(UIntPtr hSurvey, string csName, double dHStrum, double dX, double dY, double dZ, string csCom);

        //----------------------------------------------------------------------------
        // ALTRE FUNZIONI
        //----------------------------------------------------------------------------
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anCollectionGetAtIndex")]
        public static extern UIntPtr collectionGetAtIndex(int nPos, out int nType);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetEstrattoItemCount")]
        public static extern Int32 surveyGetEstrattoItemCount(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetPropostaItemCount")]
        public static extern Int32 surveyGetPropostaItemCount(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetItemByTypeCount")]
        public static extern Int32 surveyGetItemByTypeCount(UIntPtr hSurvey, int nType);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyDeleteSubItemByNameType")]
        public static extern Int32 surveyDeleteSubItemByNameType(UIntPtr hSurvey, string csName, int nType, string csSubObjName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyDeleteItemByNameType")]
        public static extern Int32 surveyDeleteItemByNameType(UIntPtr hSurvey, string csName, int nType);


        /// <summary>
        /// The result is written into the caller's StringBuilder, which is marshaled as a writable
        /// buffer sized by its capacity.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetNewName")]
        public static extern int iSurveyGetNewName(UIntPtr hSurvey, [MarshalAs(UnmanagedType.LPWStr)] string csStationName, StringBuilder csNewName);

        /// <summary>
        /// Each StringBuilder is marshaled as an output buffer of its current capacity, so callers
        /// have to size them before the call, as GetRiga0 does with 256 characters.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetRiga0")]
        public static extern int iSurveyGetRiga0(UIntPtr hSurvey, StringBuilder csbAnno, StringBuilder csbProt, StringBuilder csbCodCom, StringBuilder csbFoglio, StringBuilder csbMappale, StringBuilder csbTecnico, StringBuilder csbProf, StringBuilder csbProv);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveySetRiga0")]
        public static extern int iSurveySetRiga0(UIntPtr hSurvey, string csbAnno, string csbProt, string csbCodCom, string csbFoglio, string csbMappale, string csbTecnico, string csbProf, string csbProv);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveySetRiga9ex")]
        public static extern int iSurveySetRiga9ex(UIntPtr hSurvey, string csAgg);


        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyGetRiga9")]
        public static extern int iSurveyGetRiga9(UIntPtr hSurvey, StringBuilder csQuota, StringBuilder csPrecLin, StringBuilder csPrecAng, StringBuilder csEstMedia, StringBuilder csVer, StringBuilder csTipoAgg, StringBuilder csNote);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveySetRiga9")]
        public static extern int iSurveySetRiga9(UIntPtr hSurvey, string csQuota, string csPrecLin, string csPrecAng, string csEstMedia, string csVer, string csTipoAgg, string csNote);

        /// <summary>
        /// Bound to an engine export rather than a survey export, so it takes the engine handle,
        /// which AddPF supplies from m_hEngine.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anEngineCreatePF", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode)]
        public static extern UIntPtr iSurveyAddPF(UIntPtr hEngine, String csName, double dNord, double dEst, int nAtt, String csCom);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddAllineamento")]
        public static extern UIntPtr iSurveyAddAllineamento(UIntPtr hSurvey, string csName, string csAllineamento, string csComm, double dCorrAng);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddCommento")]
        public static extern UIntPtr iSurveyAddCommento(UIntPtr hSurvey, string csComm);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyAddRelazione")]
        public static extern UIntPtr iSurveyAddRelazione(UIntPtr hSurvey, string csComm);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyEstrattoClear")]
        public static extern int iEstrattoClear(UIntPtr hSurvey);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyPropostaClear")]
        public static extern int iPropostaClear(UIntPtr hSurvey);

        /// <summary>
        /// The four out doubles are filled by the native side; EstrattoGetRaster treats a zero
        /// return as failure.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true, CharSet = CharSet.Unicode, EntryPoint = "anSurveyEstrattoGetRaster")]
        private static extern int iSurveyEstrattoGetRaster(UIntPtr hSurvey, out double dOrgX, out double dOrgY, out double dScale,
                                                                             out double dRot);

        /// <summary>
        /// Set only by SetEngine; AddPF is the one member that uses it directly.
        /// </summary>
        private UIntPtr m_hEngine = UIntPtr.Zero;
        /// <summary>
        /// Stays UIntPtr.Zero until SetEngine gets a non-zero engine, and until then every method
        /// passes zero to the native side.
        /// </summary>
        private UIntPtr m_hSurvey = UIntPtr.Zero;

        /// <summary>
        /// A zero engine is ignored and leaves both stored handles as they were, so a failed lookup
        /// upstream does not wipe an engine already set. Otherwise the survey handle is re-derived
        /// each time, so calling this again switches the whole object to the new engine's survey.
        /// </summary>
        public void SetEngine(UIntPtr hEngine)
        {
            if(hEngine == UIntPtr.Zero)
                return;
            m_hEngine = hEngine;
            m_hSurvey = Melbelix.iGetSurvey(m_hEngine);
        }
        public bool GetRiga0(out string csAnno, out string csProt, out string csCodCom, 
                             out string csFoglio, out string csMappale, out string csTecnico, out string csProf, out string csProv)
        {
            // Each buffer gets a capacity of 256 characters, which sets how much text the native
            // side can write into each field.
            StringBuilder csbAnno = new StringBuilder(256); ;
            StringBuilder csbProt = new StringBuilder(256); ;
            StringBuilder csbCodCom = new StringBuilder(256); ;
            StringBuilder csbFoglio = new StringBuilder(256); ;
            StringBuilder csbMappale = new StringBuilder(256); ;
            StringBuilder csbTecnico = new StringBuilder(256); ;
            StringBuilder csbProf = new StringBuilder(256); ;
            StringBuilder csbProv = new StringBuilder(256); ;

            // The native return code is not read, so callers get true in every case and cannot
            // tell a failed read from fields that are simply empty.
            iSurveyGetRiga0(m_hSurvey, csbAnno, csbProt, csbCodCom,  csbFoglio, csbMappale, csbTecnico, csbProf, csbProv);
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

        public bool SetRiga9ex(string csData)
        {
            // Only zero counts as failure; any other return, including a negative one, gives true.
            if (0 == iSurveySetRiga9ex(m_hSurvey, csData))
                return false;

            return true;
        }

        public bool SetRiga0(string csAnno, string csProt, string csCodCom,
                             string csFoglio, string csMappale, string csTecnico, string csProf, string csProv)
        {
            // The eight strings go out in the same order GetRiga0 reads them back, so a value read
            // by GetRiga0 can be passed here unchanged.
            if (0 == iSurveySetRiga0(m_hSurvey, csAnno, csProt, csCodCom, csFoglio, csMappale, csTecnico, csProf, csProv))
                return false;

            return true;
        }

        public void EstrattoClear()
        {
            // Clears the estratto part only; the native return value is not used.
            iEstrattoClear(m_hSurvey);
        }
        public void PropostaClear()
        {
            iPropostaClear(m_hSurvey);
        }

        public bool EstrattoGetRaster(out double dOrgX, out double dOrgY, out double dScale, out double dRot)
        {
            // The out values are assigned by the native call whatever its result, so on a false
            // return they hold whatever the native side left there.
            int nRet = iSurveyEstrattoGetRaster(m_hSurvey, out dOrgX, out dOrgY, out dScale,out dRot);
            if (nRet == 0) return false;
            
            return true;
        }

        public bool GetRiga9(out string csQuota, out string csPrecLin, out string csPrecAng,
        out string csEstMedia, out string csVer, out string csTipoAgg, out string csNote)
        {
            // Same 256-character buffers as GetRiga0, here for the seven Riga9 fields.
            StringBuilder csbQuota    = new StringBuilder(256);     ;
            StringBuilder csbPrecLin  = new StringBuilder(256);     ;
            StringBuilder csbPrecAng  = new StringBuilder(256);     ;
            StringBuilder csbEstMedia = new StringBuilder(256);     ;
            StringBuilder csbVer      = new StringBuilder(256);     ;
            StringBuilder csbTipoAgg  = new StringBuilder(256);     ;
            StringBuilder csbNote     = new StringBuilder(256);     ;
            
            // As with GetRiga0, the native result is not checked and true is returned in every
            // case.
            iSurveyGetRiga9(m_hSurvey, csbQuota, csbPrecLin, csbPrecAng, csbEstMedia,
            csbVer, csbTipoAgg, csbNote);
            csQuota    = csbQuota.ToString()   ;
            csPrecLin  = csbPrecLin.ToString() ;
            csPrecAng  = csbPrecAng.ToString() ;
            csEstMedia = csbEstMedia.ToString();
            csVer      = csbVer.ToString()     ;
            csTipoAgg  = csbTipoAgg.ToString() ;
            csNote     = csbNote.ToString()    ;
            return true;
        }

        public bool SetRiga9(string csQuota, string csPrecLin, string csPrecAng, string csEstMedia,
                             string csVer, string csTipoAgg, string csNote)
        {
            // Zero from the native side means failure; any other value gives true.
            if (0 == iSurveySetRiga9(m_hSurvey, csQuota, csPrecLin, csPrecAng, csEstMedia,
                                     csVer, csTipoAgg, csNote))
                return false;

            return true;
        }

        public AnPolygon AddPolygon(String csName, int nType)
        {
            // Returns null when the native call gives a zero handle, so callers have to check the
            // result before using it.
            UIntPtr hHandle = iSurveyAddPolygon(m_hSurvey, csName, nType);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnPolygon cPol = new AnPolygon(hHandle);
            return cPol;
        }
        public AnPolygonal AddPolygonal()
        {
            // Takes no name or type; the native side sets up the new polygonal, and a zero handle
            // becomes null.
            UIntPtr hHandle = iSurveyAddPolygonal(m_hSurvey);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnPolygonal cPol = new AnPolygonal(hHandle);
            return cPol;
        }
        public AnStationCel AddStationCel(String csName, String csCom, double dHStrum)
        {
            // The handle is wrapped whatever its value, so this method does not return null.
            UIntPtr hHandle = iSurveyAddStationCel(m_hSurvey, csName, csCom,dHStrum);

            AnStationCel cPoint = new AnStationCel(hHandle);
            return cPoint;
        }
        public AnStationGPS AddStationGps(String csName, double dHStrum, double dX, double dY,double dZ,String csCom)
        {
            // The coordinates go to the native export in X, Y, Z order, after the instrument
            // height and before the comment.
            UIntPtr hHandle = iSurveyAddStationGps(m_hSurvey, csName, dHStrum, dX, dY, dZ, csCom);

            AnStationGPS cPoint = new AnStationGPS(hHandle);
            return cPoint;
        }
        public Boolean DeleteSubItemByNameType(String csName, int nType, String csSubObjType)
        {
            // The native side returns how many sub-items it deleted. Zero gives false and any
            // other count gives true, so deleting 3 matches and deleting 1 both report true.
            Int32 nCountDel =  surveyDeleteSubItemByNameType(m_hSurvey, csName, nType, csSubObjType);
            if (nCountDel == 0)
                return false;

            return true;
        }

        public Boolean DeleteItemByNameType(String csName, int nType)
        {
            // Same count rule as DeleteSubItemByNameType: a return of 0 means nothing matched the
            // name and type, and gives false.
            Int32 nCountDel = surveyDeleteItemByNameType(m_hSurvey, csName, nType);
            if (nCountDel == 0)
                return false;

            return true;
        }

        public bool DeleteItem(AnObject cItem)
        {
            // Only a native result of exactly 1 means success; 0, 2 or a negative value all give
            // false. A null item throws NullReferenceException before the native call.
            Int32 nRc =  iSurveyDeleteItem(m_hSurvey, cItem.m_hHandle);
            if (nRc == 1)
                return true;

            return false;
        }
        public bool RemoveItem(AnObject cItem)
        {
            // Goes through a different native export than DeleteItem, and uses the same rule that
            // only 1 means success.
            Int32 nRc =  iSurveyRemoveItem(m_hSurvey, cItem.m_hHandle);
            if (nRc == 1)
                return true;

            return false;
        }

        public bool InsertItemAfter(AnObject cItemBase, AnObject cItem)
        {
            // Both items must be non-null because their handles are read before the call. The item
            // is placed after cItemBase, and success again means a native result of exactly 1.
            Int32 nRc = iSurveyInsertItemAfter(m_hSurvey, cItemBase.Handle, cItem.Handle);
            if (nRc == 1)
                return true;

            return false;
        }

        public void GetEstratto(List<AnObject> cList)
        {
            // The caller's list is cleared first, so it never keeps entries from an earlier call
            // even when the count is zero.
            cList.Clear();
            Int32 nPolys = surveyGetEstrattoItemCount(m_hSurvey);
            int nType = 0;
            for (Int32 i = 0; i < nPolys; i++)
            {
                // Only entries with type code 256 are wrapped, as AnPolygon. For example, a count
                // of 3 with codes 256, 2, 256 leaves two AnPolygon objects in the list, and the
                // entry with code 2 is skipped.
                UIntPtr hHandle = collectionGetAtIndex(i, out nType);
                if (nType == 256)
                {
                    AnPolygon cObj = new AnPolygon(hHandle);
                    cList.Add(cObj);
                }
            }
        }

        public void GetProposta(List<AnObject> cList)
        {
            // Same pattern as GetEstratto, but the count comes from the proposta export; the list
            // is cleared before the count is taken.
            cList.Clear();
            int nType = 0;
            Int32 nPolys = surveyGetPropostaItemCount(m_hSurvey);
            for (Int32 i = 0; i < nPolys; i++)
            {
                UIntPtr hHandle = collectionGetAtIndex(i, out nType);
                if (nType == 256)
                {
                    AnPolygon cObj = new AnPolygon(hHandle);
                    cList.Add(cObj);
                }
            }
        }

        public void GetItems(int nType, List<AnObject> cList)
        {
            cList.Clear();
            // The requested type is used only for this count. Inside the loop each entry's own
            // code, returned through the out argument, decides which wrapper class gets built.
            Int32 nPolys = surveyGetItemByTypeCount(m_hSurvey, nType);
            for (Int32 i = 0; i < nPolys; i++)
            {
                // The code returned here replaces nType for the rest of this pass. The if-chain
                // maps codes 65536, 4, 2, 1024, 8192, 4096, 256 and 32 to their wrapper classes,
                // and an entry with any other code is skipped without error.
                UIntPtr hHandle = collectionGetAtIndex(i, out nType);
                if (nType == 65536)
                {
                    AnPolygonal cObj = new AnPolygonal(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 4)
                {
                    AnStationGPS cObj = new AnStationGPS(hHandle);
                    cList.Add(cObj);
                }

                else if (nType == 2)
                {
                    AnStationCel cObj = new AnStationCel(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 1024)
                {
                    AnStationPF cObj = new AnStationPF(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 8192)
                {
                    AnRelazione cObj = new AnRelazione(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 4096)
                {
                    AnCommento cObj = new AnCommento(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 256)
                {
                    AnPolygon cObj = new AnPolygon(hHandle);
                    cList.Add(cObj);
                }
                else if (nType == 32)
                {
                    AnAllineamento cObj = new AnAllineamento(hHandle);
                    cList.Add(cObj);
                }

            }
        }
        public Int32 GetItemByTypeCount(int nType)
        {
            // Returns the native count unchanged; a value of 0 or less makes the list loops above
            // run zero times.
            Int32 nCount = surveyGetItemByTypeCount(m_hSurvey, nType);
            return nCount;
        }

        /// <summary>
        /// Exposes the indexed read directly. The caller has to run a count call such as
        /// GetItemByTypeCount first, and keep the index below that count, for the same reason the
        /// list readers do.
        /// </summary>
        public UIntPtr GetItemFromCollection(int nCount, out int nType)
        {
            return collectionGetAtIndex(nCount, out nType);
        }

        public Boolean GetNewName(String csStationName, out String csNewName)
        {
            // Set to empty before the native call, so the out value is defined when the method
            // returns false.
            csNewName = String.Empty;
            // The native side writes the new name into this 256-character buffer; the buffer is
            // read back only after a non-zero return code.
            StringBuilder csCom = new StringBuilder(256);

            int rc = iSurveyGetNewName(m_hSurvey, csStationName, csCom);
            if (rc == 0)
                return false;

            csNewName = csCom.ToString();
            return true;
        }

        public void Clear()
        {
            // Resolves to the private static native overload because of the handle argument, so it
            // calls the native export instead of calling itself.
            Clear(m_hSurvey);
        }

        public AnPointPF AddPF(String csName, double dNord, double dEst,Int32 nAtt,String csComm)
        {
            // Uses the engine handle, not the survey handle, so it needs SetEngine to have run
            // with a non-zero engine. A zero handle becomes null.
            UIntPtr hHandle = iSurveyAddPF(m_hEngine, csName, dNord, dEst, nAtt, csComm);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnPointPF cPoint = new AnPointPF(hHandle);
            return cPoint;
        }
        public AnRelazione AddRelazione(string csComm)
        {
            // Same null-on-zero-handle rule as the other Add methods.
            UIntPtr hHandle = iSurveyAddRelazione(m_hSurvey, csComm);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnRelazione cPoint = new AnRelazione(hHandle);
            return cPoint;
        }
        public AnCommento AddCommento(string csComm)
        {
            UIntPtr hHandle = iSurveyAddCommento(m_hSurvey, csComm);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnCommento cPoint = new AnCommento(hHandle);
            return cPoint;
        }

        public AnAllineamento AddAllineamento(string csName, string csAllineamento, string csComm, double dCorrAng)
        {
            // The correction angle is passed through to the native export as given, without any
            // conversion here.
            UIntPtr hHandle = iSurveyAddAllineamento(m_hSurvey, csName, csAllineamento, csComm, dCorrAng);
            if (hHandle == UIntPtr.Zero)
                return null;

            AnAllineamento cPoint = new AnAllineamento(hHandle);
            return cPoint;
        }

        public bool FindParticella(String csName,out AnParticella cPart)
        {
            // cPart is null on every false return, so callers can test either the result or the
            // out value.
            cPart = null;
            // A null or empty name returns false before any native call is made.
            if (String.IsNullOrEmpty(csName))
                return false;

            UIntPtr hHandle = iFindParticella(m_hSurvey, csName);
            if (hHandle == UIntPtr.Zero)
                return false;

            // The wrapper is built only for a non-zero handle, so a true result always comes with
            // a non-null cPart.
            cPart = new AnParticella(hHandle);
            return true;            
        }

    }
}
