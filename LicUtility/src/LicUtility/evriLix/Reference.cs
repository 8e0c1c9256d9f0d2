#pragma warning disable 1591

namespace LicUtility.evriLix {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class AssistenzaObj {
        
        private string csUtenteField;
        
        private bool bSospesaField;
        
        private bool bPublishedField;

        private System.DateTime cStartedField;

        private int nTypeChiamatField;

        private System.DateTime cDateOpenField;

        private System.DateTime cDateEsplField;

        private bool bRichiamatoField;

        private bool bEspletField;

        private string csDescrSoluzField;

        private int nStatoField;

        private string csDescrProblField;

        private string csOggettoField;

        private System.DateTime cPostPoniField;

        private System.DateTime cEntryField;

        private int nIdField;
        
        private int nIdProdottoField;

        private int nIdAssegnatoAUtenteField;

        private int nIdCreatoDaUtenteField;

        private int nIdClienteField;

        /// <remarks/>
        public string CsUtente {
            get {
                return this.csUtenteField;
            }
            set {
                this.csUtenteField = value;
            }
        }
        
        /// <remarks/>
        public bool BSospesa {
            get {
                return this.bSospesaField;
            }
            set {
                this.bSospesaField = value;
            }
        }
        
        /// <remarks/>
        public bool BPublished {
            get {
                return this.bPublishedField;
            }
            set {
                this.bPublishedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CStarted {
            get {
                return this.cStartedField;
            }
            set {
                this.cStartedField = value;
            }
        }
        
        /// <remarks/>
        public int NTypeChiamat {
            get {
                return this.nTypeChiamatField;
            }
            set {
                this.nTypeChiamatField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CDateOpen {
            get {
                return this.cDateOpenField;
            }
            set {
                this.cDateOpenField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CDateEspl {
            get {
                return this.cDateEsplField;
            }
            set {
                this.cDateEsplField = value;
            }
        }
        
        /// <remarks/>
        public bool BRichiamato {
            get {
                return this.bRichiamatoField;
            }
            set {
                this.bRichiamatoField = value;
            }
        }
        
        /// <remarks/>
        public bool BEsplet {
            get {
                return this.bEspletField;
            }
            set {
                this.bEspletField = value;
            }
        }
        
        /// <remarks/>
        public string CsDescrSoluz {
            get {
                return this.csDescrSoluzField;
            }
            set {
                this.csDescrSoluzField = value;
            }
        }
        
        /// <remarks/>
        public int NStato {
            get {
                return this.nStatoField;
            }
            set {
                this.nStatoField = value;
            }
        }
        
        /// <remarks/>
        public string CsDescrProbl {
            get {
                return this.csDescrProblField;
            }
            set {
                this.csDescrProblField = value;
            }
        }
        
        /// <remarks/>
        public string CsOggetto {
            get {
                return this.csOggettoField;
            }
            set {
                this.csOggettoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CPostPoni {
            get {
                return this.cPostPoniField;
            }
            set {
                this.cPostPoniField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }

        /// <remarks/>
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
        
        /// <remarks/>
        public int NIdProdotto {
            get {
                return this.nIdProdottoField;
            }
            set {
                this.nIdProdottoField = value;
            }
        }

        /// <remarks/>
        public int NIdAssegnatoAUtente {
            get {
                return this.nIdAssegnatoAUtenteField;
            }
            set {
                this.nIdAssegnatoAUtenteField = value;
            }
        }

        /// <remarks/>
        public int NIdCreatoDaUtente {
            get {
                return this.nIdCreatoDaUtenteField;
            }
            set {
                this.nIdCreatoDaUtenteField = value;
            }
        }

        /// <remarks/>
        public int NIdCliente {
            get {
                return this.nIdClienteField;
            }
            set {
                this.nIdClienteField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class AttivitaObj {
        
        private int nIdField;
        
        private string csUtenteAssegnatoField;
        
        private string csReminderField;

        private bool bEspletatoField;

        private bool bChiamataTelField;

        private bool bRiunioneField;

        private bool bPrivatoField;

        private int nStatoDeleteField;

        private int nStatoField;

        private int nEtichettaField;

        private string csLocazioneField;

        private string csOggettoField;

        private System.DateTime cQuandoField;

        private System.DateTime cEntryField;

        private string csDescField;
        
        private int nIdClienteField;
        
        private int nIdUtenteAssegnatoField;
        
        private int nIdUtenteField;
        
        private int nIdOffertaField;
        
        private int nIdConChiField;
        
        /// <remarks/>
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
        
        /// <remarks/>
        public string CsUtenteAssegnato {
            get {
                return this.csUtenteAssegnatoField;
            }
            set {
                this.csUtenteAssegnatoField = value;
            }
        }
        
        /// <remarks/>
        public string CsReminder {
            get {
                return this.csReminderField;
            }
            set {
                this.csReminderField = value;
            }
        }
        
        /// <remarks/>
        public bool BEspletato {
            get {
                return this.bEspletatoField;
            }
            set {
                this.bEspletatoField = value;
            }
        }
        
        /// <remarks/>
        public bool BChiamataTel {
            get {
                return this.bChiamataTelField;
            }
            set {
                this.bChiamataTelField = value;
            }
        }
        
        /// <remarks/>
        public bool BRiunione {
            get {
                return this.bRiunioneField;
            }
            set {
                this.bRiunioneField = value;
            }
        }
        
        /// <remarks/>
        public bool BPrivato {
            get {
                return this.bPrivatoField;
            }
            set {
                this.bPrivatoField = value;
            }
        }
        
        /// <remarks/>
        public int NStatoDelete {
            get {
                return this.nStatoDeleteField;
            }
            set {
                this.nStatoDeleteField = value;
            }
        }
        
        /// <remarks/>
        public int NStato {
            get {
                return this.nStatoField;
            }
            set {
                this.nStatoField = value;
            }
        }
        
        /// <remarks/>
        public int NEtichetta {
            get {
                return this.nEtichettaField;
            }
            set {
                this.nEtichettaField = value;
            }
        }
        
        /// <remarks/>
        public string CsLocazione {
            get {
                return this.csLocazioneField;
            }
            set {
                this.csLocazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsOggetto {
            get {
                return this.csOggettoField;
            }
            set {
                this.csOggettoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CQuando {
            get {
                return this.cQuandoField;
            }
            set {
                this.cQuandoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }
        
        /// <remarks/>
        public string CsDesc {
            get {
                return this.csDescField;
            }
            set {
                this.csDescField = value;
            }
        }
        
        /// <remarks/>
        public int NIdCliente {
            get {
                return this.nIdClienteField;
            }
            set {
                this.nIdClienteField = value;
            }
        }
        
        /// <remarks/>
        public int NIdUtenteAssegnato {
            get {
                return this.nIdUtenteAssegnatoField;
            }
            set {
                this.nIdUtenteAssegnatoField = value;
            }
        }
        
        /// <remarks/>
        public int NIdUtente {
            get {
                return this.nIdUtenteField;
            }
            set {
                this.nIdUtenteField = value;
            }
        }
        
        /// <remarks/>
        public int NIdOfferta {
            get {
                return this.nIdOffertaField;
            }
            set {
                this.nIdOffertaField = value;
            }
        }
        
        /// <remarks/>
        public int NIdConChi {
            get {
                return this.nIdConChiField;
            }
            set {
                this.nIdConChiField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class CategoriaClienteObj {
        
        private int oidField;
        
        private System.DateTime entryField;
        
        private string descrField;
        
        private string oggettoField;
        
        private cTypeCateg typeCategoriaField;
        
        private cTypeStato statoField;
        
        /// <remarks/>
        public int Oid {
            get {
                return this.oidField;
            }
            set {
                this.oidField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }
        
        /// <remarks/>
        public string Descr {
            get {
                return this.descrField;
            }
            set {
                this.descrField = value;
            }
        }
        
        /// <remarks/>
        public string Oggetto {
            get {
                return this.oggettoField;
            }
            set {
                this.oggettoField = value;
            }
        }
        
        /// <remarks/>
        public cTypeCateg TypeCategoria {
            get {
                return this.typeCategoriaField;
            }
            set {
                this.typeCategoriaField = value;
            }
        }
        
        /// <remarks/>
        public cTypeStato Stato {
            get {
                return this.statoField;
            }
            set {
                this.statoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ClienteObj {
        
        private int nGroupField;
        
        private string csIndirizzoFatturazioneField;
        
        private string csCapFatturazioneField;
        
        private string csProvFatturazioneField;
        
        private string csCittaFatturazioneField;
        
        private string csConsensiField;
        
        private string csSegnalatoDaField;
        
        private string csStatoField;
        
        private string csSitoWebField;
        
        private string csIndirizzoSpedizioneField;
        
        private string csCapSpedizioneField;
        
        private string csProvSpedizioneField;
        
        private string csCittaSpedizioneField;
        
        private System.DateTime cEntryField;
        
        private string csCreatoDaField;
        
        private int nIdCreatoDaField;
        
        private string csPswField;
        
        private string csLoginField;
        
        private string csFaxField;
        
        private string csAziendaField;
        
        private string csNazioneField;
        
        private string csSerialeField;

        private string csPIField;

        private string csCCFField;

        private string csCellulareField;

        private string csIndirizzoField;

        private string csCapField;

        private string csProvField;

        private string csCittaField;

        private string csTitoloField;

        private string csTelefonoField;

        private int nCodExtField;
        
        private int nIdClienteField;
        
        private string csEmailField;
        
        private string csNomeField;
        
        private string csCognomeField;
        
        /// <remarks/>
        public int NGroup {
            get {
                return this.nGroupField;
            }
            set {
                this.nGroupField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndirizzoFatturazione {
            get {
                return this.csIndirizzoFatturazioneField;
            }
            set {
                this.csIndirizzoFatturazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsCapFatturazione {
            get {
                return this.csCapFatturazioneField;
            }
            set {
                this.csCapFatturazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsProvFatturazione {
            get {
                return this.csProvFatturazioneField;
            }
            set {
                this.csProvFatturazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsCittaFatturazione {
            get {
                return this.csCittaFatturazioneField;
            }
            set {
                this.csCittaFatturazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsConsensi {
            get {
                return this.csConsensiField;
            }
            set {
                this.csConsensiField = value;
            }
        }
        
        /// <remarks/>
        public string CsSegnalatoDa {
            get {
                return this.csSegnalatoDaField;
            }
            set {
                this.csSegnalatoDaField = value;
            }
        }
        
        /// <remarks/>
        public string CsStato {
            get {
                return this.csStatoField;
            }
            set {
                this.csStatoField = value;
            }
        }
        
        /// <remarks/>
        public string CsSitoWeb {
            get {
                return this.csSitoWebField;
            }
            set {
                this.csSitoWebField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndirizzoSpedizione {
            get {
                return this.csIndirizzoSpedizioneField;
            }
            set {
                this.csIndirizzoSpedizioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsCapSpedizione {
            get {
                return this.csCapSpedizioneField;
            }
            set {
                this.csCapSpedizioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsProvSpedizione {
            get {
                return this.csProvSpedizioneField;
            }
            set {
                this.csProvSpedizioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsCittaSpedizione {
            get {
                return this.csCittaSpedizioneField;
            }
            set {
                this.csCittaSpedizioneField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }
        
        /// <remarks/>
        public string CsCreatoDa {
            get {
                return this.csCreatoDaField;
            }
            set {
                this.csCreatoDaField = value;
            }
        }
        
        /// <remarks/>
        public int NIdCreatoDa {
            get {
                return this.nIdCreatoDaField;
            }
            set {
                this.nIdCreatoDaField = value;
            }
        }
        
        /// <remarks/>
        public string CsPsw {
            get {
                return this.csPswField;
            }
            set {
                this.csPswField = value;
            }
        }
        
        /// <remarks/>
        public string CsLogin {
            get {
                return this.csLoginField;
            }
            set {
                this.csLoginField = value;
            }
        }
        
        /// <remarks/>
        public string CsFax {
            get {
                return this.csFaxField;
            }
            set {
                this.csFaxField = value;
            }
        }
        
        /// <remarks/>
        public string CsAzienda {
            get {
                return this.csAziendaField;
            }
            set {
                this.csAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsNazione {
            get {
                return this.csNazioneField;
            }
            set {
                this.csNazioneField = value;
            }
        }
        
        /// <remarks/>
        public string CsSeriale {
            get {
                return this.csSerialeField;
            }
            set {
                this.csSerialeField = value;
            }
        }
        
        /// <remarks/>
        public string CsPI {
            get {
                return this.csPIField;
            }
            set {
                this.csPIField = value;
            }
        }

        /// <remarks/>
        public string CsCCF {
            get {
                return this.csCCFField;
            }
            set {
                this.csCCFField = value;
            }
        }

        /// <remarks/>
        public string CsCellulare {
            get {
                return this.csCellulareField;
            }
            set {
                this.csCellulareField = value;
            }
        }

        /// <remarks/>
        public string CsIndirizzo {
            get {
                return this.csIndirizzoField;
            }
            set {
                this.csIndirizzoField = value;
            }
        }

        /// <remarks/>
        public string CsCap {
            get {
                return this.csCapField;
            }
            set {
                this.csCapField = value;
            }
        }

        /// <remarks/>
        public string CsProv {
            get {
                return this.csProvField;
            }
            set {
                this.csProvField = value;
            }
        }

        /// <remarks/>
        public string CsCitta {
            get {
                return this.csCittaField;
            }
            set {
                this.csCittaField = value;
            }
        }

        /// <remarks/>
        public string CsTitolo {
            get {
                return this.csTitoloField;
            }
            set {
                this.csTitoloField = value;
            }
        }

        /// <remarks/>
        public string CsTelefono {
            get {
                return this.csTelefonoField;
            }
            set {
                this.csTelefonoField = value;
            }
        }

        /// <remarks/>
        public int NCodExt {
            get {
                return this.nCodExtField;
            }
            set {
                this.nCodExtField = value;
            }
        }
        
        /// <remarks/>
        public int NIdCliente {
            get {
                return this.nIdClienteField;
            }
            set {
                this.nIdClienteField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmail {
            get {
                return this.csEmailField;
            }
            set {
                this.csEmailField = value;
            }
        }
        
        /// <remarks/>
        public string CsNome {
            get {
                return this.csNomeField;
            }
            set {
                this.csNomeField = value;
            }
        }
        
        /// <remarks/>
        public string CsCognome {
            get {
                return this.csCognomeField;
            }
            set {
                this.csCognomeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ComuneObj {
        
        private string csProvField;
        
        private string csCapField;
        
        private string csComuneField;
        
        private string csCodiceNazField;
        
        private int nIdField;
        
        private int nIdNazioneField;
        
        /// <remarks/>
        public string CsProv {
            get {
                return this.csProvField;
            }
            set {
                this.csProvField = value;
            }
        }
        
        /// <remarks/>
        public string CsCap {
            get {
                return this.csCapField;
            }
            set {
                this.csCapField = value;
            }
        }
        
        /// <remarks/>
        public string CsComune {
            get {
                return this.csComuneField;
            }
            set {
                this.csComuneField = value;
            }
        }
        
        /// <remarks/>
        public string CsCodiceNaz {
            get {
                return this.csCodiceNazField;
            }
            set {
                this.csCodiceNazField = value;
            }
        }
        
        /// <remarks/>
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
        
        /// <remarks/>
        public int NIdNazione {
            get {
                return this.nIdNazioneField;
            }
            set {
                this.nIdNazioneField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ContattoObj {
        
        private string csUtenteField;
        
        private int nIdUtenteField;

        private int nTipoField;

        private string csOggettoField;

        private System.DateTime cEntryField;

        private int nIdClienteField;
        
        private int nIdField;
        
        /// <remarks/>
        public string CsUtente {
            get {
                return this.csUtenteField;
            }
            set {
                this.csUtenteField = value;
            }
        }
        
        /// <remarks/>
        public int NIdUtente {
            get {
                return this.nIdUtenteField;
            }
            set {
                this.nIdUtenteField = value;
            }
        }
        
        /// <remarks/>
        public int NTipo {
            get {
                return this.nTipoField;
            }
            set {
                this.nTipoField = value;
            }
        }
        
        /// <remarks/>
        public string CsOggetto {
            get {
                return this.csOggettoField;
            }
            set {
                this.csOggettoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }
        
        /// <remarks/>
        public int NIdCliente {
            get {
                return this.nIdClienteField;
            }
            set {
                this.nIdClienteField = value;
            }
        }
        
        /// <remarks/>
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class DatiGeneraliObj {
        
        private string csIndWebServerField;
        
        private string csSitoAziendaField;
        
        private string csDenomAziendaField;
        
        private string csIndAziendaField;
        
        private string csTelAziendaField;
        
        private string csPIAziendaField;
        
        private string csEmailAziendaField;
        
        private string csEmailEmotionField;
        
        private string csDenomCorriereField;
        
        private string csIndCorriereField;
        
        private string csTelCorriereField;
        
        private string csEmailCorriereField;
        
        private string csCodClienteCorrField;
        
        private string csPathDirDocCondivisiField;
        
        private string csIndJalmeLiaField;
        
        private string csIndWebEditorField;
        
        private string csIndMyGoogleMapsField;
        
        private int nMesiPortafoglioField;
        
        private int nGGDaCanonManutField;
        
        private string csUrlMyPageField;
        
        private string csPathLicensCalcField;
        
        private string csPathSerialField;
        
        private string csPathCodeCalcField;
        
        private int nMinCategCl_UtField;
        
        private string csDirCorriereField;
        
        private string csFileNameVersionField;
        
        private string csFileNameLocalSetupField;
        
        private string csUrlSetupField;
        
        private string csUrlFileVersionField;
        
        private bool bEnableAggAutomField;
        
        private string csPathDirDocCondivisiAlternativaField;
        
        private string csUrlServiceSupportField;
        
        private bool bAbilServiceSuppField;
        
        private double dContrUPSField;
        
        /// <remarks/>
        public string CsIndWebServer {
            get {
                return this.csIndWebServerField;
            }
            set {
                this.csIndWebServerField = value;
            }
        }
        
        /// <remarks/>
        public string CsSitoAzienda {
            get {
                return this.csSitoAziendaField;
            }
            set {
                this.csSitoAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsDenomAzienda {
            get {
                return this.csDenomAziendaField;
            }
            set {
                this.csDenomAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndAzienda {
            get {
                return this.csIndAziendaField;
            }
            set {
                this.csIndAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsTelAzienda {
            get {
                return this.csTelAziendaField;
            }
            set {
                this.csTelAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsPIAzienda {
            get {
                return this.csPIAziendaField;
            }
            set {
                this.csPIAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailAzienda {
            get {
                return this.csEmailAziendaField;
            }
            set {
                this.csEmailAziendaField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailEmotion {
            get {
                return this.csEmailEmotionField;
            }
            set {
                this.csEmailEmotionField = value;
            }
        }
        
        /// <remarks/>
        public string CsDenomCorriere {
            get {
                return this.csDenomCorriereField;
            }
            set {
                this.csDenomCorriereField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndCorriere {
            get {
                return this.csIndCorriereField;
            }
            set {
                this.csIndCorriereField = value;
            }
        }
        
        /// <remarks/>
        public string CsTelCorriere {
            get {
                return this.csTelCorriereField;
            }
            set {
                this.csTelCorriereField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailCorriere {
            get {
                return this.csEmailCorriereField;
            }
            set {
                this.csEmailCorriereField = value;
            }
        }
        
        /// <remarks/>
        public string CsCodClienteCorr {
            get {
                return this.csCodClienteCorrField;
            }
            set {
                this.csCodClienteCorrField = value;
            }
        }
        
        /// <remarks/>
        public string CsPathDirDocCondivisi {
            get {
                return this.csPathDirDocCondivisiField;
            }
            set {
                this.csPathDirDocCondivisiField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndJalmeLia {
            get {
                return this.csIndJalmeLiaField;
            }
            set {
                this.csIndJalmeLiaField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndWebEditor {
            get {
                return this.csIndWebEditorField;
            }
            set {
                this.csIndWebEditorField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndMyGoogleMaps {
            get {
                return this.csIndMyGoogleMapsField;
            }
            set {
                this.csIndMyGoogleMapsField = value;
            }
        }
        
        /// <remarks/>
        public int NMesiPortafoglio {
            get {
                return this.nMesiPortafoglioField;
            }
            set {
                this.nMesiPortafoglioField = value;
            }
        }
        
        /// <remarks/>
        public int NGGDaCanonManut {
            get {
                return this.nGGDaCanonManutField;
            }
            set {
                this.nGGDaCanonManutField = value;
            }
        }
        
        /// <remarks/>
        public string CsUrlMyPage {
            get {
                return this.csUrlMyPageField;
            }
            set {
                this.csUrlMyPageField = value;
            }
        }
        
        /// <remarks/>
        public string CsPathLicensCalc {
            get {
                return this.csPathLicensCalcField;
            }
            set {
                this.csPathLicensCalcField = value;
            }
        }
        
        /// <remarks/>
        public string CsPathSerial {
            get {
                return this.csPathSerialField;
            }
            set {
                this.csPathSerialField = value;
            }
        }
        
        /// <remarks/>
        public string CsPathCodeCalc {
            get {
                return this.csPathCodeCalcField;
            }
            set {
                this.csPathCodeCalcField = value;
            }
        }
        
        /// <remarks/>
        public int NMinCategCl_Ut {
            get {
                return this.nMinCategCl_UtField;
            }
            set {
                this.nMinCategCl_UtField = value;
            }
        }
        
        /// <remarks/>
        public string CsDirCorriere {
            get {
                return this.csDirCorriereField;
            }
            set {
                this.csDirCorriereField = value;
            }
        }
        
        /// <remarks/>
        public string CsFileNameVersion {
            get {
                return this.csFileNameVersionField;
            }
            set {
                this.csFileNameVersionField = value;
            }
        }
        
        /// <remarks/>
        public string CsFileNameLocalSetup {
            get {
                return this.csFileNameLocalSetupField;
            }
            set {
                this.csFileNameLocalSetupField = value;
            }
        }
        
        /// <remarks/>
        public string CsUrlSetup {
            get {
                return this.csUrlSetupField;
            }
            set {
                this.csUrlSetupField = value;
            }
        }
        
        /// <remarks/>
        public string CsUrlFileVersion {
            get {
                return this.csUrlFileVersionField;
            }
            set {
                this.csUrlFileVersionField = value;
            }
        }
        
        /// <remarks/>
        public bool BEnableAggAutom {
            get {
                return this.bEnableAggAutomField;
            }
            set {
                this.bEnableAggAutomField = value;
            }
        }
        
        /// <remarks/>
        public string CsPathDirDocCondivisiAlternativa {
            get {
                return this.csPathDirDocCondivisiAlternativaField;
            }
            set {
                this.csPathDirDocCondivisiAlternativaField = value;
            }
        }
        
        /// <remarks/>
        public string CsUrlServiceSupport {
            get {
                return this.csUrlServiceSupportField;
            }
            set {
                this.csUrlServiceSupportField = value;
            }
        }
        
        /// <remarks/>
        public bool BAbilServiceSupp {
            get {
                return this.bAbilServiceSuppField;
            }
            set {
                this.bAbilServiceSuppField = value;
            }
        }
        
        /// <remarks/>
        public double DContrUPS {
            get {
                return this.dContrUPSField;
            }
            set {
                this.dContrUPSField = value;
            }
        }
    }
}

#pragma warning restore 1591
