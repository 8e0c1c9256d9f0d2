#pragma warning disable 1591

namespace LicUtility.evriLix {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://pelvidor_tempuri.org/", IsNullable=false)]
    public partial class MyHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string csPasswordField;
        
        private string csUserNameField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string CsPassword {
            get {
                return this.csPasswordField;
            }
            set {
                this.csPasswordField = value;
            }
        }
        
        /// <remarks/>
        public string CsUserName {
            get {
                return this.csUserNameField;
            }
            set {
                this.csUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ProductObj {
        
        private int nCategoraiAcquistoField;
        
        private double dPrezzoAcquistoField;
        
        private double dPrezzo3Field;
        
        private double dPrezzo2Field;
        
        private double dPrezzo1Field;
        
        private bool bActivableHrkKeyField;
        
        private string csLinkDownloadField;
        
        private string csAliasField;
        
        private string csCodAttivazioneField;
        
        private int nIdField;
        
        private string csNomeField;
        
        /// <remarks/>
        public int NCategoraiAcquisto {
            get {
                return this.nCategoraiAcquistoField;
            }
            set {
                this.nCategoraiAcquistoField = value;
            }
        }
        
        /// <remarks/>
        public double DPrezzoAcquisto {
            get {
                return this.dPrezzoAcquistoField;
            }
            set {
                this.dPrezzoAcquistoField = value;
            }
        }
        
        /// <remarks/>
        public double DPrezzo3 {
            get {
                return this.dPrezzo3Field;
            }
            set {
                this.dPrezzo3Field = value;
            }
        }
        
        /// <remarks/>
        public double DPrezzo2 {
            get {
                return this.dPrezzo2Field;
            }
            set {
                this.dPrezzo2Field = value;
            }
        }
        
        /// <remarks/>
        public double DPrezzo1 {
            get {
                return this.dPrezzo1Field;
            }
            set {
                this.dPrezzo1Field = value;
            }
        }
        
        /// <remarks/>
        public bool BActivableHrkKey {
            get {
                return this.bActivableHrkKeyField;
            }
            set {
                this.bActivableHrkKeyField = value;
            }
        }
        
        /// <remarks/>
        public string CsLinkDownload {
            get {
                return this.csLinkDownloadField;
            }
            set {
                this.csLinkDownloadField = value;
            }
        }
        
        /// <remarks/>
        public string CsAlias {
            get {
                return this.csAliasField;
            }
            set {
                this.csAliasField = value;
            }
        }
        
        /// <remarks/>
        public string CsCodAttivazione {
            get {
                return this.csCodAttivazioneField;
            }
            set {
                this.csCodAttivazioneField = value;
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
        public string CsNome {
            get {
                return this.csNomeField;
            }
            set {
                this.csNomeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class LinkProdottoObj {
        
        private int nIdUtenteField;
        
        private System.DateTime cEntryField;
        
        private string csLinkField;
        
        private System.DateTime cDataVigoreField;
        
        private int nIdProdottoField;
        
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
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }
        
        /// <remarks/>
        public string CsLink {
            get {
                return this.csLinkField;
            }
            set {
                this.csLinkField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CDataVigore {
            get {
                return this.cDataVigoreField;
            }
            set {
                this.cDataVigoreField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class MainConfigObj {
        
        private bool bMailSmtpsField;
        
        private bool bMailSSLField;
        
        private bool bMailCredenzialiField;
        
        private string csEmailPswField;
        
        private string csEmailLoginField;
        
        private int nLimiteOfferteField;
        
        private int nPortaServPostaField;
        
        private string csIndIpServPostaField;
        
        private double nLimitSendOfferField;
        
        private bool nCreateFirstDbField;
        
        private System.DateTime cOraScadOffertaField;
        
        private int nGGScadOffertaField;
        
        /// <remarks/>
        public bool BMailSmtps {
            get {
                return this.bMailSmtpsField;
            }
            set {
                this.bMailSmtpsField = value;
            }
        }
        
        /// <remarks/>
        public bool BMailSSL {
            get {
                return this.bMailSSLField;
            }
            set {
                this.bMailSSLField = value;
            }
        }
        
        /// <remarks/>
        public bool BMailCredenziali {
            get {
                return this.bMailCredenzialiField;
            }
            set {
                this.bMailCredenzialiField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailPsw {
            get {
                return this.csEmailPswField;
            }
            set {
                this.csEmailPswField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailLogin {
            get {
                return this.csEmailLoginField;
            }
            set {
                this.csEmailLoginField = value;
            }
        }
        
        /// <remarks/>
        public int NLimiteOfferte {
            get {
                return this.nLimiteOfferteField;
            }
            set {
                this.nLimiteOfferteField = value;
            }
        }
        
        /// <remarks/>
        public int NPortaServPosta {
            get {
                return this.nPortaServPostaField;
            }
            set {
                this.nPortaServPostaField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndIpServPosta {
            get {
                return this.csIndIpServPostaField;
            }
            set {
                this.csIndIpServPostaField = value;
            }
        }
        
        /// <remarks/>
        public double NLimitSendOffer {
            get {
                return this.nLimitSendOfferField;
            }
            set {
                this.nLimitSendOfferField = value;
            }
        }
        
        /// <remarks/>
        public bool NCreateFirstDb {
            get {
                return this.nCreateFirstDbField;
            }
            set {
                this.nCreateFirstDbField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime COraScadOfferta {
            get {
                return this.cOraScadOffertaField;
            }
            set {
                this.cOraScadOffertaField = value;
            }
        }
        
        /// <remarks/>
        public int NGGScadOfferta {
            get {
                return this.nGGScadOffertaField;
            }
            set {
                this.nGGScadOffertaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class MessaggioObj {
        
        private int nStatoField;
        
        private int nIdUtenteDestinatarioField;
        
        private int nIdUtenteMittenteField;
        
        private int nIdClienteDestinatarioField;
        
        private System.DateTime cEntryField;
        
        private string csMessaggioField;
        
        private int nIdField;
        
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
        public int NIdUtenteDestinatario {
            get {
                return this.nIdUtenteDestinatarioField;
            }
            set {
                this.nIdUtenteDestinatarioField = value;
            }
        }
        
        /// <remarks/>
        public int NIdUtenteMittente {
            get {
                return this.nIdUtenteMittenteField;
            }
            set {
                this.nIdUtenteMittenteField = value;
            }
        }
        
        /// <remarks/>
        public int NIdClienteDestinatario {
            get {
                return this.nIdClienteDestinatarioField;
            }
            set {
                this.nIdClienteDestinatarioField = value;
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
        public string CsMessaggio {
            get {
                return this.csMessaggioField;
            }
            set {
                this.csMessaggioField = value;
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
    public partial class NazioneObj {
        
        private string csCodiceField;
        
        private string csNazioneField;
        
        private int nIdField;
        
        /// <remarks/>
        public string CsCodice {
            get {
                return this.csCodiceField;
            }
            set {
                this.csCodiceField = value;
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
    public partial class OffertaObj {
        
        private string csUtenteField;
        
        private int nIdField;
        
        private bool bNoContrassegnoField;
        
        private bool bEvidenziaField;
        
        private string csDescrField;
        
        private string csOggettoField;
        
        private int nStatoField;
        
        private double nTotQtaField;
        
        private double nImponibileField;
        
        private double nTotPrezzoField;
        
        private System.DateTime cDataScadField;
        
        private System.DateTime cDataRegField;
        
        private int nIdCampagnaField;
        
        private int nIdOldOwnerField;
        
        private int nIdFatturaField;
        
        private int nIdContattoField;
        
        private int nidClienteField;
        
        private int nIdUtenteField;
        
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
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
        
        /// <remarks/>
        public bool BNoContrassegno {
            get {
                return this.bNoContrassegnoField;
            }
            set {
                this.bNoContrassegnoField = value;
            }
        }
        
        /// <remarks/>
        public bool BEvidenzia {
            get {
                return this.bEvidenziaField;
            }
            set {
                this.bEvidenziaField = value;
            }
        }
        
        /// <remarks/>
        public string CsDescr {
            get {
                return this.csDescrField;
            }
            set {
                this.csDescrField = value;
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
        public int NStato {
            get {
                return this.nStatoField;
            }
            set {
                this.nStatoField = value;
            }
        }
        
        /// <remarks/>
        public double NTotQta {
            get {
                return this.nTotQtaField;
            }
            set {
                this.nTotQtaField = value;
            }
        }
        
        /// <remarks/>
        public double NImponibile {
            get {
                return this.nImponibileField;
            }
            set {
                this.nImponibileField = value;
            }
        }
        
        /// <remarks/>
        public double NTotPrezzo {
            get {
                return this.nTotPrezzoField;
            }
            set {
                this.nTotPrezzoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CDataScad {
            get {
                return this.cDataScadField;
            }
            set {
                this.cDataScadField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CDataReg {
            get {
                return this.cDataRegField;
            }
            set {
                this.cDataRegField = value;
            }
        }
        
        /// <remarks/>
        public int NIdCampagna {
            get {
                return this.nIdCampagnaField;
            }
            set {
                this.nIdCampagnaField = value;
            }
        }
        
        /// <remarks/>
        public int NIdOldOwner {
            get {
                return this.nIdOldOwnerField;
            }
            set {
                this.nIdOldOwnerField = value;
            }
        }
        
        /// <remarks/>
        public int NIdFattura {
            get {
                return this.nIdFatturaField;
            }
            set {
                this.nIdFatturaField = value;
            }
        }
        
        /// <remarks/>
        public int NIdContatto {
            get {
                return this.nIdContattoField;
            }
            set {
                this.nIdContattoField = value;
            }
        }
        
        /// <remarks/>
        public int NidCliente {
            get {
                return this.nidClienteField;
            }
            set {
                this.nidClienteField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class OrdineObj {
        
        private int nNumFatturaField;
        
        private string csEmailMittenteOrdineField;
        
        private int nTypeOrderField;
        
        private int nIdField;
        
        private bool bNoContrassegnoField;
        
        private int nIdClienteField;
        
        private System.DateTime cDataRegField;
        
        private string csCapFattField;
        
        private string csCittaFattField;
        
        private string csCognomeFattField;
        
        private string csIndirizzoFattField;
        
        private string csNomeFattField;
        
        private string csOggettoField;
        
        private string csPI_CCFField;
        
        private string csProvFattField;
        
        private int nIdUtenteField;
        
        private double dImponibileField;
        
        private int nNumeroField;
        
        private int nPriorityField;
        
        private int nStatoField;
        
        private int nTipoField;
        
        private double dTotPrezzoField;
        
        private double dTotQtaField;
        
        /// <remarks/>
        public int NNumFattura {
            get {
                return this.nNumFatturaField;
            }
            set {
                this.nNumFatturaField = value;
            }
        }
        
        /// <remarks/>
        public string CsEmailMittenteOrdine {
            get {
                return this.csEmailMittenteOrdineField;
            }
            set {
                this.csEmailMittenteOrdineField = value;
            }
        }
        
        /// <remarks/>
        public int NTypeOrder {
            get {
                return this.nTypeOrderField;
            }
            set {
                this.nTypeOrderField = value;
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
        public bool BNoContrassegno {
            get {
                return this.bNoContrassegnoField;
            }
            set {
                this.bNoContrassegnoField = value;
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
        public System.DateTime CDataReg {
            get {
                return this.cDataRegField;
            }
            set {
                this.cDataRegField = value;
            }
        }
        
        /// <remarks/>
        public string CsCapFatt {
            get {
                return this.csCapFattField;
            }
            set {
                this.csCapFattField = value;
            }
        }
        
        /// <remarks/>
        public string CsCittaFatt {
            get {
                return this.csCittaFattField;
            }
            set {
                this.csCittaFattField = value;
            }
        }
        
        /// <remarks/>
        public string CsCognomeFatt {
            get {
                return this.csCognomeFattField;
            }
            set {
                this.csCognomeFattField = value;
            }
        }
        
        /// <remarks/>
        public string CsIndirizzoFatt {
            get {
                return this.csIndirizzoFattField;
            }
            set {
                this.csIndirizzoFattField = value;
            }
        }
        
        /// <remarks/>
        public string CsNomeFatt {
            get {
                return this.csNomeFattField;
            }
            set {
                this.csNomeFattField = value;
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
        public string CsPI_CCF {
            get {
                return this.csPI_CCFField;
            }
            set {
                this.csPI_CCFField = value;
            }
        }
        
        /// <remarks/>
        public string CsProvFatt {
            get {
                return this.csProvFattField;
            }
            set {
                this.csProvFattField = value;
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
        public double DImponibile {
            get {
                return this.dImponibileField;
            }
            set {
                this.dImponibileField = value;
            }
        }
        
        /// <remarks/>
        public int NNumero {
            get {
                return this.nNumeroField;
            }
            set {
                this.nNumeroField = value;
            }
        }
        
        /// <remarks/>
        public int NPriority {
            get {
                return this.nPriorityField;
            }
            set {
                this.nPriorityField = value;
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
        public int NTipo {
            get {
                return this.nTipoField;
            }
            set {
                this.nTipoField = value;
            }
        }
        
        /// <remarks/>
        public double DTotPrezzo {
            get {
                return this.dTotPrezzoField;
            }
            set {
                this.dTotPrezzoField = value;
            }
        }
        
        /// <remarks/>
        public double DTotQta {
            get {
                return this.dTotQtaField;
            }
            set {
                this.dTotQtaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ProductClienteObj {
        
        private double dPrezzoAcquistoField;
        
        private string csAliasField;
        
        private string csLinkDownloadField;
        
        private int nIdClienteField;
        
        private System.DateTime cDataScadenzaCanoneField;
        
        private double dIvaField;
        
        private int nQtaField;
        
        private double dPrezzoField;
        
        private string csCodAttivProdField;
        
        private int nCodClienteField;
        
        private System.DateTime cDataField;
        
        private string csNomeField;
        
        private int nIdProdottoField;
        
        /// <remarks/>
        public double DPrezzoAcquisto {
            get {
                return this.dPrezzoAcquistoField;
            }
            set {
                this.dPrezzoAcquistoField = value;
            }
        }
        
        /// <remarks/>
        public string CsAlias {
            get {
                return this.csAliasField;
            }
            set {
                this.csAliasField = value;
            }
        }
        
        /// <remarks/>
        public string CsLinkDownload {
            get {
                return this.csLinkDownloadField;
            }
            set {
                this.csLinkDownloadField = value;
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
        public System.DateTime CDataScadenzaCanone {
            get {
                return this.cDataScadenzaCanoneField;
            }
            set {
                this.cDataScadenzaCanoneField = value;
            }
        }
        
        /// <remarks/>
        public double DIva {
            get {
                return this.dIvaField;
            }
            set {
                this.dIvaField = value;
            }
        }
        
        /// <remarks/>
        public int NQta {
            get {
                return this.nQtaField;
            }
            set {
                this.nQtaField = value;
            }
        }
        
        /// <remarks/>
        public double DPrezzo {
            get {
                return this.dPrezzoField;
            }
            set {
                this.dPrezzoField = value;
            }
        }
        
        /// <remarks/>
        public string CsCodAttivProd {
            get {
                return this.csCodAttivProdField;
            }
            set {
                this.csCodAttivProdField = value;
            }
        }
        
        /// <remarks/>
        public int NCodCliente {
            get {
                return this.nCodClienteField;
            }
            set {
                this.nCodClienteField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CData {
            get {
                return this.cDataField;
            }
            set {
                this.cDataField = value;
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
        public int NIdProdotto {
            get {
                return this.nIdProdottoField;
            }
            set {
                this.nIdProdottoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ProductsClienteObj {
        
        private double dTotPrezzoAcquistoField;
        
        private double dTotImponibileField;
        
        private double dTotImportoField;
        
        private double dTotQtaField;
        
        private ProductClienteObj[] cProductsField;
        
        /// <remarks/>
        public double DTotPrezzoAcquisto {
            get {
                return this.dTotPrezzoAcquistoField;
            }
            set {
                this.dTotPrezzoAcquistoField = value;
            }
        }
        
        /// <remarks/>
        public double DTotImponibile {
            get {
                return this.dTotImponibileField;
            }
            set {
                this.dTotImponibileField = value;
            }
        }
        
        /// <remarks/>
        public double DTotImporto {
            get {
                return this.dTotImportoField;
            }
            set {
                this.dTotImportoField = value;
            }
        }
        
        /// <remarks/>
        public double DTotQta {
            get {
                return this.dTotQtaField;
            }
            set {
                this.dTotQtaField = value;
            }
        }
        
        /// <remarks/>
        public ProductClienteObj[] CProducts {
            get {
                return this.cProductsField;
            }
            set {
                this.cProductsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class ProgettoObj {
        
        private string csEmailNotificaField;
        
        private bool bNotificaField;
        
        private bool bVisibleToAllField;
        
        private string csPswField;
        
        private string csLoginField;
        
        private System.DateTime cDataScadField;
        
        private System.DateTime cEntryField;
        
        private string csDescrField;
        
        private string csCodificaField;
        
        private int nIdField;
        
        /// <remarks/>
        public string CsEmailNotifica {
            get {
                return this.csEmailNotificaField;
            }
            set {
                this.csEmailNotificaField = value;
            }
        }
        
        /// <remarks/>
        public bool BNotifica {
            get {
                return this.bNotificaField;
            }
            set {
                this.bNotificaField = value;
            }
        }
        
        /// <remarks/>
        public bool BVisibleToAll {
            get {
                return this.bVisibleToAllField;
            }
            set {
                this.bVisibleToAllField = value;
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
        public System.DateTime CDataScad {
            get {
                return this.cDataScadField;
            }
            set {
                this.cDataScadField = value;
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
        public string CsDescr {
            get {
                return this.csDescrField;
            }
            set {
                this.csDescrField = value;
            }
        }
        
        /// <remarks/>
        public string CsCodifica {
            get {
                return this.csCodificaField;
            }
            set {
                this.csCodificaField = value;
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
    public partial class ProductsObj {
        
        private ProductObj[] cProductsField;
        
        /// <remarks/>
        public ProductObj[] CProducts {
            get {
                return this.cProductsField;
            }
            set {
                this.cProductsField = value;
            }
        }
    }
}

#pragma warning restore 1591
