/*
 * Holds the program's shared state as static members and the code that fills it. Initialize
 * creates the engine and database managers and fixes the thread culture through
 * InitializeLanguage. It then loads the lookup lists (Professioni, Province, TipoAggiornamenti,
 * the two act-type lists, Qualita, DOP values, Contorni colours and styles) and finally copies
 * drawing sizes from the user settings with InitProperty. The lookup methods search whichever list
 * instance was loaded last, so Initialize must have run before them. Palettes and dialogs live in
 * static fields: the Start methods reuse a visible window or open a new modeless one owned through
 * MainWindowHandle, and InitializeControls re-runs the language setup and refreshes the open
 * windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interop;


using AutoCAD = Autodesk.AutoCAD;
using ADS = Autodesk.AutoCAD.DatabaseServices;


namespace Norrimex
{
    /// <summary>
    /// Every member is static, so all callers in the process share one copy of this state.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Native handle that ShowDialog and ShowModeless set as the owner of each WPF window; it
        /// stays IntPtr.Zero until it is assigned outside this class.
        /// </summary>
        public static IntPtr MainWindowHandle;
        /// <summary>
        /// Stays null until Initialize creates it; the EngineMng property can also replace it.
        /// </summary>
        private static AnEngineMng m_cEngineMng = null;
        /// <summary>
        /// Created eagerly, unlike the engine manager, so ComunicationPortManager returns an
        /// instance from the start unless a caller assigns null through the setter.
        /// </summary>
        private static AnComunicationDataMng m_spManager = new AnComunicationDataMng();
        public const double FixQuotaValue = 9999;

        //-----------------
        public static AnStationMeasureDlg StationDialog = null;
        public static AnData StationCurrent = null;
        public static double HStrumCurrent = 0;
        public static double HPrismaCurrent = 0;
        /// <summary>
        /// Cleared by StartListner and set by StopListner; this class only writes it and never
        /// reads it.
        /// </summary>
        public static bool LoadingLibretto = false;
        //---------------

        private static AnPropUtilityMnuDlg PropostaMenuDialog = null;

        //---------------

        private static AnPropListaAreeDlg PropListaAreeDlg = null;

        //---------------
        public static AnPaletteMainWpf m_cMainPalette = null;
        /// <summary>
        /// Palette references are assigned outside this class and are null until then, so
        /// InitializeControls checks each one it touches before calling it.
        /// </summary>
        public static AnPaletteProposta m_cPropostaPalette = null;
        public static AnPaletteInfo m_cHelpPalette = null;
        public static AnPaletteInDocfa m_cInDocfaPalette = null;
        public static AnPaletteTools m_cToolsPalette = null;

        //---------------
        private static List<AnData> m_cProfessioni = null;
        /// <summary>
        /// These lookup lists stay null until Initialize or the matching Load method runs. Each
        /// Load call swaps in a new List, so a reference taken earlier keeps the old contents.
        /// </summary>
        private static List<AnData> m_cProvince = null;
        private static List<AnData> m_cTipoAggiornamenti = null;
        private static List<AnData> m_cTipoAttiAggiornamento = null;
        private static List<AnData> m_cTipoAttiAggiornamentoMod = null;
        private static List<AnData> m_cDOPValues = null;

        //---------------
        private static List<string> m_cContorniColoriList = new List<string>();
        /// <summary>
        /// Unlike the AnData lists, these start as empty lists, so ContorniColoriList and
        /// ContorniStylesList never return null, even before LoadContorniColorList and
        /// LoadContorniStyleList replace them.
        /// </summary>
        private static List<string> m_cContorniStylesList = new List<string>();

        //---------------
        public static double RadiusCerchiStazioni = 2;
        /// <summary>
        /// These drawing sizes keep their literal defaults only until InitProperty copies the saved
        /// settings over them.
        /// </summary>
        public static double HeightTestiStazioni = 2;

        public static double RadiusCerchiPunti = 1;
        public static double HeightTestiPunti = 1;

        public static double RadiusCerchiPF = 1;
        public static double HeightTestiPF = 1;

        public static double HeightTestiQuote = 1;
        public static double HeightTestiCommenti = 1;

        /// <summary>
        /// Both managers exist from type initialisation; InitializeControls uses PromptMng to hand
        /// focus back to the active document.
        /// </summary>
        public static AnPromptMng PromptMng = new AnPromptMng();
        public static AnLayerMng LayerMng = new AnLayerMng();

        //---------------
        private static AnDatabase m_cDatabase = null;
        //---------------
        private static List<AnData> m_cQualitaList = new List<AnData>();
        //---------------	


        public static AnEngineMng EngineMng
        {
            // The setter lets other code swap the engine manager after Initialize has created one.
            set { m_cEngineMng = value; }
            get { return m_cEngineMng; }
        }

        public static AnComunicationDataMng ComunicationPortManager
        {
            get { return m_spManager; }
            set { m_spManager = value; }
        }

        public static void StartListner()
        {
            // StartListner clears LoadingLibretto and StopListner sets it; neither method does
            // anything else.
            LoadingLibretto = false; 
        }
        public static void StopListner()
        {
            LoadingLibretto = true;
        }
        //-------------------------------------------------------
        public static void StartStationDialog()
        {
            // A window that exists and is still visible is reused as is, so a second call while it
            // is open opens nothing.
            if (StationDialog != null && StationDialog.IsVisible == true)
                return;

            // Otherwise a fresh instance replaces the reference, because a WPF window cannot be
            // shown again once it has been closed; a hidden instance is replaced as well.
            StationDialog = new AnStationMeasureDlg();
            ShowModeless(StationDialog);
        }
        //-------------------------------------------------------
        public static void StartPropostaMenuDialog()
        {
            if (PropostaMenuDialog != null && PropostaMenuDialog.IsVisible == true)
                return;

            PropostaMenuDialog = new AnPropUtilityMnuDlg();
            ShowModeless(PropostaMenuDialog);
        }
        //-------------------------------------------------------
        public static void StartPropListaAreeDialog(List<AnGlobalArea> cAreeEstrattoList, List<AnGlobalArea> cAreePropList)
        {
            // When the window is already visible, the two lists passed in are not used, and the
            // open window keeps the lists it was built with.
            if (PropListaAreeDlg != null && PropListaAreeDlg.IsVisible == true)
                return;

            PropListaAreeDlg = new AnPropListaAreeDlg(cAreeEstrattoList, cAreePropList);
            ShowModeless(PropListaAreeDlg);
        }
        //-------------------------------------------------------
        public static void InitializeControls()
        {
            // Re-applies the culture setup first. It then refreshes the main, Proposta, tools and
            // help palettes and the station dialog, skipping any that are null.
            InitializeLanguage();

                if (m_cMainPalette != null)
                    m_cMainPalette.InitializeControls();

                if (m_cPropostaPalette != null)
                    m_cPropostaPalette.InitializeControls();

                if (StationDialog != null)
                    StationDialog.InitializeControls();

                if (m_cToolsPalette != null)
                    m_cToolsPalette.InitializeControls();

                if (m_cHelpPalette != null)
                    m_cHelpPalette.InitializeControls();

            // Focus returns to the active document once the refreshes are done.
            PromptMng.SetFocusToActiveDocument();
        }
        //-------------------------------------------------------
        public static void FillGrigliaAreeProposta()
        {
            // Needs m_cPropostaPalette to be assigned already; a null palette here throws
            // NullReferenceException.
            m_cPropostaPalette.FillGrigliaAree();
        }
        //-------------------------------------------------------
        public static List<AnData> Professioni
        {
            get
            {
                // Returns the list itself, not a copy; it is null before LoadProfessioni runs.
                return m_cProfessioni;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> Province
        {
            get
            {
                // Null until Initialize fills it through ProvinceComuniProcedures.GetProvince.
                return m_cProvince;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> TipoAggiornamenti
        {
            get
            {
                return m_cTipoAggiornamenti;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> TipoAttiAggiornamento
        {
            set
            {
                // Replacing the list changes what GetTipoAttoAggFromText and
                // GetTipoAttoAggFromCode search.
                m_cTipoAttiAggiornamento = value;
            }
            get
            {
                return m_cTipoAttiAggiornamento;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> TipoAttiAggiornamentoMod
        {
            set
            {
                // No lookup in this class searches this list, so a replacement is seen only by
                // readers of TipoAttiAggiornamentoMod.
                m_cTipoAttiAggiornamentoMod = value;
            }
            get
            {
                return m_cTipoAttiAggiornamentoMod;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> DOPValues
        {
            set
            {
                m_cDOPValues = value;
            }
            get
            {
                return m_cDOPValues;
            }
        }
        //-------------------------------------------------------
        public static List<string> ContorniColoriList
        {
            get
            {
                return m_cContorniColoriList;
            }
        }
        //-------------------------------------------------------
        public static List<string> ContorniStylesList
        {
            get
            {
                return m_cContorniStylesList;
            }
        }
        //-------------------------------------------------------
        public static List<AnData> QualitaList
        {
            get
            {
                // Starts as an empty list, so it is never null here; LoadQualita swaps in a new,
                // sorted instance.
                return m_cQualitaList;
            }
        }
        //-------------------------------------------------------
        internal static AnDatabase Database
        {
            get
            {
                // Null until Initialize, which creates a new AnDatabase on each call.
                return m_cDatabase;
            }
        }
        //-------------------------------------------------------
        public static void LoadProfessioni()
        {
            // Each entry receives the same string as both constructor arguments.
            m_cProfessioni = new List<AnData>();

            m_cProfessioni.Add(new AnData("AGROTECNICO", "AGROTECNICO"));
            m_cProfessioni.Add(new AnData("ARCHITETTO", "ARCHITETTO"));
            m_cProfessioni.Add(new AnData("DOTT. AGRONOMO O F.", "DOTT. AGRONOMO O F."));
            m_cProfessioni.Add(new AnData("GEOMETRA", "GEOMETRA"));
            m_cProfessioni.Add(new AnData("INGEGNERE", "INGEGNERE"));
            m_cProfessioni.Add(new AnData("PERITO AGRARIO", "PERITO AGRARIO"));
            m_cProfessioni.Add(new AnData("PERITO EDILE", "PERITO EDILE"));
        }
        //-------------------------------------------------------
        public static void LoadTipoAgg106APag208()
        {
            // Each LoadTipoAgg variant builds a new list and overwrites m_cTipoAggiornamenti. Only
            // the set loaded last is therefore visible to TipoAggiornamenti and
            // GetTipoAggFromCode.
            m_cTipoAggiornamenti = new List<AnData>();

            // The two 106 variants pass P9 as the third argument, while every other variant passes
            // P10.
            m_cTipoAggiornamenti.Add(new AnData("Tipo di Frazionamento", "FR", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Nuova Costruzione", "MC", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Variazione", "TM", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Conferma di Mappa", "CM", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale con Stralcio di Corte", "SC", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Frazionamento con Mappale", "FM", "P9"));

        }
        //-------------------------------------------------------
        public static void LoadTipoAgg106()
        {
            m_cTipoAggiornamenti = new List<AnData>();

            // This set has MA, PA and TR but no TM entry, so GetTipoAggFromCode("TM") returns
            // false while it is loaded.
            m_cTipoAggiornamenti.Add(new AnData("Frazionamento (FR)", "FR", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Mappale per nuova Costr. (MC)", "MC", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Mappale per Ampliamento (MA)", "MA", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Frazionamento + Mappale (FM)", "FM", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale con Stralcio di Corte (SC)", "SC", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Conformità di Mappa (CM)", "CM", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Particellare (PA)", "PA", "P9"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo a Rettifica (TR)", "TR", "P9"));
        }
        //-------------------------------------------------------
        public static void LoadTipoAgg()
        {
            // Adds the same nine entries, with the same labels, as
            // LoadTipoAggOrdinariaSemplificataSpeciale.
            m_cTipoAggiornamenti = new List<AnData>();
            /*
        FR Tipo frazionamento
        MC Mappale per Nuova costruzione
        MA Mappale per Ampliamento
        FM Tipo Frazionamento + Mappale
        SC Mappale con Stralcio di corte
        CM Conformita' di Mappa
        PA Particellare
        TR Tipo mappale a Rettifica*/

            m_cTipoAggiornamenti.Add(new AnData("Tipo di Frazionamento", "FR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Nuova Costruzione", "MC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Variazione", "TM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Conferma di Mappa", "CM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale con Stralcio di Corte", "SC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Frazionamento con Mappale", "FM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Particellare", "PA", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo a Rettifica", "TR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Rappresentazione particolarità Topografiche", "RT", "P10"));

        }
        //-------------------------------------------------------
        public static void LoadTipoAggOrdinaria()
        {
            m_cTipoAggiornamenti = new List<AnData>();

            m_cTipoAggiornamenti.Add(new AnData("Tipo di Frazionamento", "FR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Nuova Costruzione", "MC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Variazione", "TM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Conferma di Mappa", "CM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale con Stralcio di Corte", "SC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Frazionamento con Mappale", "FM", "P10"));
        }
        //-------------------------------------------------------
        public static void LoadTipoAggSemplificata()
        {
            m_cTipoAggiornamenti = new List<AnData>();
            // The single TM entry has a shorter label than the TM entry of LoadTipoAggOrdinaria,
            // so a match by Name against one set misses the other.
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale (TM)", "TM", "P10"));
        }
        //-------------------------------------------------------
        public static void LoadTipoAggSpeciale()
        {
            m_cTipoAggiornamenti = new List<AnData>();
            m_cTipoAggiornamenti.Add(new AnData("Particellare", "PA", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo a Rettifica", "TR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Rappresentazione particolarità Topografiche", "RT", "P10"));
        }
        //-------------------------------------------------------
        public static void LoadTipoAggOrdinariaSemplificataSpeciale()
        {
            // The six entries of LoadTipoAggOrdinaria followed by the three of
            // LoadTipoAggSpeciale, with identical labels and codes.
            m_cTipoAggiornamenti = new List<AnData>();

            m_cTipoAggiornamenti.Add(new AnData("Tipo di Frazionamento", "FR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Nuova Costruzione", "MC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Variazione", "TM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale per Conferma di Mappa", "CM", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Mappale con Stralcio di Corte", "SC", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo Frazionamento con Mappale", "FM", "P10"));

            m_cTipoAggiornamenti.Add(new AnData("Particellare", "PA", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Tipo a Rettifica", "TR", "P10"));
            m_cTipoAggiornamenti.Add(new AnData("Rappresentazione particolarità Topografiche", "RT", "P10"));

        }
        //-------------------------------------------------------
        public static bool GetTipoAggFromCode(string csText, out AnData cTipologiaSel)
        {
            // Finds the first entry whose Value text equals csText; the out value is null whenever
            // false is returned.
            cTipologiaSel = null;

            // Searches whichever set was loaded last; before any LoadTipoAgg call the list is null
            // and this loop throws.
            for (int i = 0; i < m_cTipoAggiornamenti.Count; i++)
            {
                // String == is ordinal and case-sensitive, so a lower-case code does not match an
                // upper-case Value.
                if (m_cTipoAggiornamenti[i].Value.ToString() == csText)
                {
                    cTipologiaSel = m_cTipoAggiornamenti[i];
                    return true;
                }
            }

            return false;
        }
        //-------------------------------------------------------
        public static void LoadElencoTipoAttiAggMod()
        {
            // Holds nine entries whose texts and codes repeat entries of the full
            // LoadElencoTipoAttiAgg list. They are separate AnData objects, so matching between
            // the two lists must go by Name or Value, not by reference.
            m_cTipoAttiAggiornamentoMod = new List<AnData>();

            m_cTipoAttiAggiornamentoMod.Add(new AnData("(08) - TM - Nuova costruzione sup. < 20 mq", "08", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(09) - TM - Ampliamento in aderenza o non < 50% e < 20 mq relativo a fabbr. gia' in mappa (qual.282)", "09", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(10) - TM - Ampliamento in aderenza < 50% su fabbr. in mappa > 20 mq", "10", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(24) - TM - Demolizione parziale del fabbricato", "24", "TA"));

            m_cTipoAttiAggiornamentoMod.Add(new AnData("(25) - TM - Demolizione parziale di fabbricato con fusione di particelle", "25", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(26) - TM - Demolizione parziale del fabbricato, fusione di particelle, nuova costruz. < 20 mq", "26", "TA"));

            m_cTipoAttiAggiornamentoMod.Add(new AnData("(28) - TM - Demolizione totale del fabbricato, fusione di particelle, nuova costruz. < 20 mq", "28", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(29) - TM - Fusione di particelle (catasto terreni) ed inserimento nuova costruz. < 20 mq", "29", "TA"));
            m_cTipoAttiAggiornamentoMod.Add(new AnData("(30) - TM - Fusione di particelle, ampliamento in aderenza < 50% su fabbr. in mappa e sup < 20 mq", "30", "TA"));

        }
        //-------------------------------------------------------
        public static void LoadElencoTipoAttiAgg()
        {
            m_cTipoAttiAggiornamento = new List<AnData>();

            // A blank entry is added first, so index 0 of the list is an item with empty texts.
            m_cTipoAttiAggiornamento.Add(new AnData("", ""));

            m_cTipoAttiAggiornamento.Add(new AnData("(01) - TM - Conformita' di mappa con conferma di numero di particella", "01", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(02) - TM - Conformità di mappa con variazione del numero di particella", "02", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(03) - TM - Demolizione totale del fabbricato", "03", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(04) - TM - Demolizione parziale del fabbricato (corpo di fabbrica)", "04", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(05) - TM - Accorpamento del fabbricato alla corte", "05", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(06) - TM - Fusione di particelle edificate (qual. 282 / Fabbr. Rurali)", "06", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(07) - TM - Nuova costruzione sull' intera particella", "07", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(08) - TM - Nuova costruzione sup. < 20 mq", "08", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(09) - TM - Ampliamento in aderenza o non < 50% e < 20 mq relativo a fabbr. gia' in mappa (qual.282)", "09", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(10) - TM - Ampliamento in aderenza < 50% su fabbr. in mappa > 20 mq", "10", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(11) - TM - Nuova costruzione su particella a sup. reale definito da Frazionamento a Circ. 2/88", "11", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(12) - TM - Ampliamento fabbr. in mappa con ampliamento > 50%", "12", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(13) - TM - Inserim. nuovo fabbricato (con graffa o numero), sup. > 20 mq.Variazione numero", "13", "TA"));
            // Codes 13, 14 and 16 each appear twice, and the second of each pair carries a b
            // suffix, so code lookups still reach a distinct entry for each line.
            m_cTipoAttiAggiornamento.Add(new AnData("(13) - TM - Inserim. nuovo fabbricato (con graffa o numero), sup. > 20 mq.Conferma numero", "13b", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(14) - TM - Inserim. nuovo fabbricato e scorporo di corte (stralcio di corte)", "14", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(14) - TM - Inserim. nuovo fabbricato-particella senza scorporo di corte", "14b", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(15) - FR - Frazionamento dell'intera corte da un fabbricato con corte", "15", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(16) - FR - Frazionamento. Variazione identificativo originale", "16", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(16) - FR - Frazionamento. Conferma identificativo originale", "16b", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(18) - TF - Tipo Frazionamento + Mappale", "18", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(19) - TM - Tipo a Rettifica", "19", "TA"));

            m_cTipoAttiAggiornamento.Add(new AnData("(20) - TM - 1 Porzione di Fabbr. Rurale a EnteUrbano: Fabbr. Promiscuo.Conferma di mappa", "20", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(21) - TM - Fabbr. Rurale a EnteUrbano. Conferma di mappa", "21", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(22) - TM - Fabbr. Rurale a EnteUrbano con variazione numero di mappa.Conferma di mappa", "22", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(23) - TM - Fabbr. Rurale a EnteUrbano, fusione particelle, variazione numero di mappa", "23", "TA"));

            m_cTipoAttiAggiornamento.Add(new AnData("(24) - TM - Demolizione parziale del fabbricato", "24", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(25) - TM - Demolizione parziale di fabbricato con fusione di particelle", "25", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(26) - TM - Demolizione parziale del fabbricato, fusione di particelle, nuova costruz. < 20 mq", "26", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(27) - TM - Demolizione totale del fabbricato, fusione di particelle, variazione numero di mappa", "27", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(28) - TM - Demolizione totale del fabbricato, fusione di particelle, nuova costruz. < 20 mq", "28", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(29) - TM - Fusione di particelle (catasto terreni) ed inserimento nuova costruz. < 20 mq", "29", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(30) - TM - Fusione di particelle, ampliamento in aderenza < 50% su fabbr. in mappa e sup < 20 mq", "30", "TA"));

            m_cTipoAttiAggiornamento.Add(new AnData("(31) - TM - Fusione di particelle con ampliamento in aderenza > 50 % su fabbr. in mappa", "31", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(32) - TM - Fusione di particelle con inserimento nuova costruz. (graffa e numero) > 20 mq", "32", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(33) - TM - Fusione di particelle, inserimento nuova costruz., scorporo di corte (stralcio di corte)", "33", "TA"));
            m_cTipoAttiAggiornamento.Add(new AnData("(34) - FR - Tipo Frazionamento + fusione di particelle", "34", "TA"));
        }
        //-------------------------------------------------------
        public static bool GetTipoAttoAggFromText(string csText, out AnData cTipologiaSel)
        {
            cTipologiaSel = null;

            // Compares Name with ordinal, case-sensitive equality and returns the first hit;
            // GetTipoAttoAggFromCode does the search by code.
            for (int i = 0; i < m_cTipoAttiAggiornamento.Count; i++)
            {
                if (m_cTipoAttiAggiornamento[i].Name == csText)
                {
                    cTipologiaSel = m_cTipoAttiAggiornamento[i];
                    return true;
                }
            }

            return false;
        }
        //-------------------------------------------------------
        public static bool GetTipoAttoAggFromCode(string csText, out AnData cTipologiaSel)
        {
            // csText must not be null, because StartsWith is called on it. Codes are compared
            // after one leading zero is dropped from both sides, so "08" and "8" both find the
            // entry whose Value is "08".
            cTipologiaSel = null;

            //Rimuovo Zero
            if (csText.StartsWith("0"))
            { 
                // Only one zero is removed. For example, "008" becomes "08", while a Value of "08"
                // is compared as "8", so the two do not match.
                csText = csText.Substring(1);
            }

            for (int i = 0; i < m_cTipoAttiAggiornamento.Count; i++)
            {
                // Value may be any object, and its ToString text is what gets compared, so "13b"
                // stays distinct from "13".
                string csCode = m_cTipoAttiAggiornamento[i].Value.ToString();
                //Rimuovo Zero
                if (csCode.StartsWith("0"))
                {
                    csCode = csCode.Substring(1);
                }

                // The first matching entry wins; the b-suffixed duplicates keep the codes
                // distinct.
                if ( csCode == csText)
                {
                    cTipologiaSel = m_cTipoAttiAggiornamento[i];
                    return true;
                }
            }

            return false;
        }
        //-------------------------------------------------------
        public static void LoadDOPValues()
        {
            // Seven entries, 1 to 7, each with the same string as both constructor arguments.
            m_cDOPValues = new List<AnData>();

            m_cDOPValues.Add(new AnData("1", "1"));
            m_cDOPValues.Add(new AnData("2", "2"));
            m_cDOPValues.Add(new AnData("3", "3"));
            m_cDOPValues.Add(new AnData("4", "4"));
            m_cDOPValues.Add(new AnData("5", "5"));
            m_cDOPValues.Add(new AnData("6", "6"));
            m_cDOPValues.Add(new AnData("7", "7"));
        }
        //-------------------------------------------------------
        public static void LoadContorniColorList()
        {
            // Replaces the initial empty list with a new two-entry instance; any earlier reference
            // still points to the old list.
            m_cContorniColoriList = new List<string>();
            m_cContorniColoriList.Add("N");
            m_cContorniColoriList.Add("R");
        }
        //-------------------------------------------------------
        public static void LoadContorniStyleList()
        {
            m_cContorniStylesList = new List<string>();
            m_cContorniStylesList.Add("C");
            m_cContorniStylesList.Add("T");
            m_cContorniStylesList.Add("P");
        }
        //-------------------------------------------------------
        public static void LoadQualita()
        {
            // Reads the embedded text resource line by line into new AnData entries, then sorts
            // them. The list is replaced before reading starts, so a failure partway leaves it
            // partly filled.
            m_cQualitaList = new List<AnData>();
            String line;

            // GetManifestResourceStream returns null when the named resource is absent, and the
            // StreamReader constructor then throws before the try block is entered.
            StreamReader textFromFile = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Norrimex.Dll.qualita.txt"));

            try
            {
                // Blank lines are not skipped: each one adds an entry whose name and value are
                // both empty.
                while ((line = textFromFile.ReadLine()) != null)
                {
                    // Splitting on a single space keeps an empty piece for each extra space, and
                    // the loop below drops those pieces.
                    string[] parti = line.Split(new char[] { ' ' });

                    // The last piece is the value; a line with no space yields a single piece,
                    // which becomes the value, with an empty name.
                    string strValue = parti[parti.Length - 1];

                    string strName = "";

                    // Joins the remaining non-empty pieces with one space. Example: "Alpha  beta
                    // 12" splits into Alpha, empty, beta, 12, giving name "Alpha beta" and value
                    // "12".
                    for (int i = 0; i < parti.Length - 1; i++)
                    {
                        string strParte = parti[i];
                        if (string.IsNullOrEmpty(strParte) == false)
                        {
                            if (i == 0)
                                strName = strParte;
                            else
                                strName = strName + " " + strParte;
                        }
                    }

                    AnData cQualita = new AnData(strName, strValue);
                    // Value2 combines both parts, giving "Alpha beta - 12" in the example above.
                    cQualita.Value2 = strName + " - " + strValue;

                    m_cQualitaList.Add(cQualita);
                }
            }
            finally
            {
                if (textFromFile != null)
                    textFromFile.Dispose();
            }

            // Sorts by Value text with string.CompareTo, which follows the current culture;
            // Initialize has set that culture to en-US before it calls LoadQualita.
            m_cQualitaList.Sort(delegate(AnData cCode1, AnData cCode2) { return cCode1.Value.ToString().CompareTo(cCode2.Value); });
        }
        //-------------------------------------------------------
        public static bool FindQualita(string csName, out AnData cQualita)
        {
            // Linear search by exact Name. When two entries share a name, the one sorted earlier
            // by Value is returned.
            cQualita = null;

            foreach (AnData csItem in m_cQualitaList)
            {
                if (csItem.Name == csName)
                {
                    cQualita = csItem;
                    return true;
                }
            }

            return false;
        }
        //-------------------------------------------------------
        public static void Initialize()
        {
            // The culture is fixed first, so the later loads, including the sort in LoadQualita,
            // run under the en-US settings.
            InitializeLanguage();
            // The engine and database managers are recreated on every call, replacing any previous
            // instances.
            m_cEngineMng = new AnEngineMng();
            m_cDatabase = new AnDatabase();

            LoadProfessioni();
            // Province comes from ProvinceComuniProcedures through its out parameter, not from a
            // Load method in this class.
            ProvinceComuniProcedures.GetProvince(out m_cProvince);

            // PregeoSelect 3 picks LoadTipoAgg106APag208, 1 picks LoadTipoAgg106, and any other
            // value falls back to LoadTipoAggOrdinaria. LoadTipoAgg and the Semplificata and
            // Speciale variants are not reached from here.
            if (Properties.Settings.Default.PregeoSelect == 3)
            {
                LoadTipoAgg106APag208();
            }
            else if (Properties.Settings.Default.PregeoSelect == 1)
            {
                LoadTipoAgg106();
            }
            else
            {
                LoadTipoAggOrdinaria();
            }

            // The act-type lists do not depend on PregeoSelect; both are loaded on every call.
            LoadElencoTipoAttiAgg();
            LoadElencoTipoAttiAggMod();
            LoadQualita();
            LoadDOPValues();
            LoadContorniColorList();
            LoadContorniStyleList();

            // Runs last, so the drawing-size fields hold the saved settings once Initialize
            // returns.
            InitProperty();
        }

        //-------------------------------------------------------
        public static void InitProperty()
        {
            // Call InitProperty again after these settings change to refresh the fields; nothing
            // else in this class copies them.
            RadiusCerchiStazioni = Properties.Settings.Default.RadiusCerchiStazioni;
            HeightTestiStazioni = Properties.Settings.Default.HeightTestiStazioni;

            RadiusCerchiPunti = Properties.Settings.Default.RadiusCerchiPunti;
            HeightTestiPunti = Properties.Settings.Default.HeightTestiPunti;

            RadiusCerchiPF = Properties.Settings.Default.RadiusCerchiPF;
            HeightTestiPF = Properties.Settings.Default.HeightTestiPF;

            HeightTestiQuote = Properties.Settings.Default.HeightTestiQuote;
            HeightTestiCommenti = Properties.Settings.Default.HeightTestiCommenti;
        }
        //-------------------------------------------------------
        public static void InitializeLanguage()
        {
            // The saved culture name is read before the thread culture is changed below.
            string csCultures = Properties.Settings.Default.g_csCurrentCulture;

            // The fallback is taken from CurrentUICulture before that culture is forced to en-US;
            // read after the assignment further down, it would always be en-US.
            if (string.IsNullOrEmpty(csCultures))
                csCultures = Thread.CurrentThread.CurrentUICulture.ToString();

            // Numbers are always read and written the en-US way; the stored culture stays the
            // user's, which the palettes test to show the cadastral panels.
            CultureInfo enUS = new CultureInfo("en-US", false);

            // Passing false above ignores the user's regional overrides. With these three
            // settings, 1234.5.ToString("N") gives "1234.500000": dot decimal, no grouping, six
            // decimals. Plain ToString() is not affected by NumberDecimalDigits.
            enUS.NumberFormat.NumberDecimalSeparator = ".";
            enUS.NumberFormat.NumberGroupSeparator = ""; //Senza separatore di mila
            enUS.NumberFormat.NumberDecimalDigits = 6; //6 cifre decimali
            // Both the formatting culture and the UI culture of this thread are replaced, so
            // resource lookups also resolve as en-US.
            Thread.CurrentThread.CurrentCulture = enUS;
            Thread.CurrentThread.CurrentUICulture = enUS;

            // Persisting the resolved name means a first run stores the UI culture it found, and
            // later calls reuse it instead of the en-US value now on the thread. Save runs on
            // every call, including each InitializeControls.
            Properties.Settings.Default.g_csCurrentCulture = csCultures;
            Properties.Settings.Default.Save();
        }
        //-------------------------------------------------------
        public static void MessageBox(String csText)
        {
            // Shows an OK-only box with a fixed caption.
            System.Windows.MessageBox.Show(csText, "Analist");
        }
        //-------------------------------------------------------
        public static bool MessageBox(String csText, bool bIsQuestion)
        {
            // A plain message returns true once it is closed; only the question form can return
            // false.
            if (bIsQuestion == false)
            {
                System.Windows.MessageBox.Show(csText, "Analist");
                return true;
            }

            // Only No gives false; Yes, or any other result, gives true.
            if (System.Windows.MessageBox.Show(csText, "Analist",
                 System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                return false;

            return true;
        }

        //-------------------------------------------------------
        public static int MessageBoxYesNoCancel(String csText)
        {
            // Maps the result to an int: Yes gives 0, No gives 1 and Cancel gives 2. Any other
            // result also gives 0.
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(csText, "Analist",
                MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
                return 1;
            else if(result == MessageBoxResult.Cancel)
                return 2;

            return 0;
        }
        //-------------------------------------------------------
        public static bool ShowDialog(Window cDlg)
        {
            // The helper sets a native owner, which the WPF Owner property cannot take because
            // MainWindowHandle is a Win32 handle, not a Window.
            WindowInteropHelper helper = new WindowInteropHelper(cDlg);
            helper.Owner = MainWindowHandle;

            // ShowDialog blocks until the window closes.
            bool? ris = cDlg.ShowDialog();

            // A null result counts as false, so true comes back only when the dialog itself
            // returns true.
            if (ris == null)
                return false;

            return (bool)ris;
        }
        //-------------------------------------------------------
        public static void ShowModeless(Window cDlg)
        {
            // Same ownership setup as ShowDialog, but Show returns at once and the window stays
            // open alongside the host.
            WindowInteropHelper helper = new WindowInteropHelper(cDlg);
            helper.Owner = MainWindowHandle;

            cDlg.Show();


        }
        //-------------------------------------------------------
        public static void ViewLibretto()
        {
            
            // Each View method only forwards to the matching Commands method and changes no state
            // in Program.
            Commands.CmdLibretto();
        }

        //-------------------------------------------------------
        public static void ViewProposta()
        {
            Commands.CmdProposta();
        }

        //-------------------------------------------------------
        public static void ViewInfo()
        {
            Commands.CmdInfo();
        }
        //-------------------------------------------------------
        internal static void ViewInDocfa()
        {
            Commands.CmdInDocfa();
        }
        //-------------------------------------------------------
        internal static void ViewUtility()
        {
            Commands.CmdTools();
        }
        //-------------------------------------------------------
    }
}
