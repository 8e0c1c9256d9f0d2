namespace LicUtility.evriLix {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public class DocumentoClienteObj {
        
        private int nTypeField;
        
        private string csFileNameField;
        
        private string csTitoloField;
        
        private int nStatoField;
        
        private int nIdUtenteField;
        
        private int nIdClienteField;
        
        private System.DateTime cEntryField;
        
        private byte[] cContentField;
        
        private int nIdField;
        
        public int NType {
            get {
                return this.nTypeField;
            }
            set {
                this.nTypeField = value;
            }
        }
        
        public string CsFileName {
            get {
                return this.csFileNameField;
            }
            set {
                this.csFileNameField = value;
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
        
        public int NStato {
            get {
                return this.nStatoField;
            }
            set {
                this.nStatoField = value;
            }
        }
        
        public int NIdUtente {
            get {
                return this.nIdUtenteField;
            }
            set {
                this.nIdUtenteField = value;
            }
        }
        
        public int NIdCliente {
            get {
                return this.nIdClienteField;
            }
            set {
                this.nIdClienteField = value;
            }
        }
        
        public System.DateTime CEntry {
            get {
                return this.cEntryField;
            }
            set {
                this.cEntryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CContent {
            get {
                return this.cContentField;
            }
            set {
                this.cContentField = value;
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
    }
}
