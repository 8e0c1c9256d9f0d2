namespace LicUtility.evriLix {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public class ProvinciaObj {
        
        private bool bCheckField;
        
        private int nComuniField;
        
        private string csNomeField;
        
        private double dPeopleField;
        
        private string csProvField;
        
        private int nIdField;
        
        private int nIdNazioneField;
        
        public bool BCheck {
            get {
                return this.bCheckField;
            }
            set {
                this.bCheckField = value;
            }
        }
        
        public int NComuni {
            get {
                return this.nComuniField;
            }
            set {
                this.nComuniField = value;
            }
        }
        
        public string CsNome {
            get {
                return this.csNomeField;
            }
            set {
                this.csNomeField = value;
            }
        }
        
        public double DPeople {
            get {
                return this.dPeopleField;
            }
            set {
                this.dPeopleField = value;
            }
        }
        
        public string CsProv {
            get {
                return this.csProvField;
            }
            set {
                this.csProvField = value;
            }
        }
        
        public int NId {
            get {
                return this.nIdField;
            }
            set {
                this.nIdField = value;
            }
        }
        
        public int NIdNazione {
            get {
                return this.nIdNazioneField;
            }
            set {
                this.nIdNazioneField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public class SearchClienteObj {
        
        private string csSerialeField;
        
        private int nCodiceEXTField;
        
        private string csDittaField;
        
        private string csCCFField;
        
        private string csPIField;
        
        private string csRatingField;
        
        private string csNazioneField;
        
        private string csProvField;
        
        private string csCapField;
        
        private string csCittaField;
        
        private string csViaField;
        
        private string csEmailField;
        
        private string csEmailAzienField;
        
        private string csFaxField;
        
        private string csCellulareField;
        
        private string csTelefonoField;
        
        private string csCognomeField;
        
        private string csNomeField;
        
        private string csTitoloField;
        
        public string CsSeriale {
            get {
                return this.csSerialeField;
            }
            set {
                this.csSerialeField = value;
            }
        }
        
        public int NCodiceEXT {
            get {
                return this.nCodiceEXTField;
            }
            set {
                this.nCodiceEXTField = value;
            }
        }
        
        public string CsDitta {
            get {
                return this.csDittaField;
            }
            set {
                this.csDittaField = value;
            }
        }
        
        public string CsCCF {
            get {
                return this.csCCFField;
            }
            set {
                this.csCCFField = value;
            }
        }
        
        public string CsPI {
            get {
                return this.csPIField;
            }
            set {
                this.csPIField = value;
            }
        }
        
        public string CsRating {
            get {
                return this.csRatingField;
            }
            set {
                this.csRatingField = value;
            }
        }
        
        public string CsNazione {
            get {
                return this.csNazioneField;
            }
            set {
                this.csNazioneField = value;
            }
        }
        
        public string CsProv {
            get {
                return this.csProvField;
            }
            set {
                this.csProvField = value;
            }
        }
        
        public string CsCap {
            get {
                return this.csCapField;
            }
            set {
                this.csCapField = value;
            }
        }
        
        public string CsCitta {
            get {
                return this.csCittaField;
            }
            set {
                this.csCittaField = value;
            }
        }
        
        public string CsVia {
            get {
                return this.csViaField;
            }
            set {
                this.csViaField = value;
            }
        }
        
        public string CsEmail {
            get {
                return this.csEmailField;
            }
            set {
                this.csEmailField = value;
            }
        }
        
        public string CsEmailAzien {
            get {
                return this.csEmailAzienField;
            }
            set {
                this.csEmailAzienField = value;
            }
        }
        
        public string CsFax {
            get {
                return this.csFaxField;
            }
            set {
                this.csFaxField = value;
            }
        }
        
        public string CsCellulare {
            get {
                return this.csCellulareField;
            }
            set {
                this.csCellulareField = value;
            }
        }
        
        public string CsTelefono {
            get {
                return this.csTelefonoField;
            }
            set {
                this.csTelefonoField = value;
            }
        }
        
        public string CsCognome {
            get {
                return this.csCognomeField;
            }
            set {
                this.csCognomeField = value;
            }
        }
        
        public string CsNome {
            get {
                return this.csNomeField;
            }
            set {
                this.csNomeField = value;
            }
        }
        
        public string CsTitolo {
            get {
                return this.csTitoloField;
            }
            set {
                this.csTitoloField = value;
            }
        }
    }
}
