namespace LicUtility.PelvaRia {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPMainConfig", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPMainConfig : MPBaseToExtend {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EmaiImapPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EmaiImapSslField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmaiLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmaiPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EmaiPortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SaslMechanism EmaiSaslMechanismField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EmaiSslField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EmaiUseImapLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EmaiUseLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailHostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailImapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailImapHostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailImapLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailImapPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SaslMechanism EmailImapSaslMechanismField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentifierField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MQTTReceiverIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MQTTServiceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignalRServiceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseMQTTField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseSignalRField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmaiImapPort {
            get {
                return this.EmaiImapPortField;
            }
            set {
                if ((this.EmaiImapPortField.Equals(value) != true)) {
                    this.EmaiImapPortField = value;
                    this.RaisePropertyChanged("EmaiImapPort");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmaiImapSsl {
            get {
                return this.EmaiImapSslField;
            }
            set {
                if ((this.EmaiImapSslField.Equals(value) != true)) {
                    this.EmaiImapSslField = value;
                    this.RaisePropertyChanged("EmaiImapSsl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmaiLogin {
            get {
                return this.EmaiLoginField;
            }
            set {
                if ((object.ReferenceEquals(this.EmaiLoginField, value) != true)) {
                    this.EmaiLoginField = value;
                    this.RaisePropertyChanged("EmaiLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmaiPassword {
            get {
                return this.EmaiPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.EmaiPasswordField, value) != true)) {
                    this.EmaiPasswordField = value;
                    this.RaisePropertyChanged("EmaiPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmaiPort {
            get {
                return this.EmaiPortField;
            }
            set {
                if ((this.EmaiPortField.Equals(value) != true)) {
                    this.EmaiPortField = value;
                    this.RaisePropertyChanged("EmaiPort");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SaslMechanism EmaiSaslMechanism {
            get {
                return this.EmaiSaslMechanismField;
            }
            set {
                if ((this.EmaiSaslMechanismField.Equals(value) != true)) {
                    this.EmaiSaslMechanismField = value;
                    this.RaisePropertyChanged("EmaiSaslMechanism");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmaiSsl {
            get {
                return this.EmaiSslField;
            }
            set {
                if ((this.EmaiSslField.Equals(value) != true)) {
                    this.EmaiSslField = value;
                    this.RaisePropertyChanged("EmaiSsl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmaiUseImapLogin {
            get {
                return this.EmaiUseImapLoginField;
            }
            set {
                if ((this.EmaiUseImapLoginField.Equals(value) != true)) {
                    this.EmaiUseImapLoginField = value;
                    this.RaisePropertyChanged("EmaiUseImapLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmaiUseLogin {
            get {
                return this.EmaiUseLoginField;
            }
            set {
                if ((this.EmaiUseLoginField.Equals(value) != true)) {
                    this.EmaiUseLoginField = value;
                    this.RaisePropertyChanged("EmaiUseLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailHost {
            get {
                return this.EmailHostField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailHostField, value) != true)) {
                    this.EmailHostField = value;
                    this.RaisePropertyChanged("EmailHost");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailImap {
            get {
                return this.EmailImapField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailImapField, value) != true)) {
                    this.EmailImapField = value;
                    this.RaisePropertyChanged("EmailImap");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailImapHost {
            get {
                return this.EmailImapHostField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailImapHostField, value) != true)) {
                    this.EmailImapHostField = value;
                    this.RaisePropertyChanged("EmailImapHost");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailImapLogin {
            get {
                return this.EmailImapLoginField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailImapLoginField, value) != true)) {
                    this.EmailImapLoginField = value;
                    this.RaisePropertyChanged("EmailImapLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailImapPassword {
            get {
                return this.EmailImapPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailImapPasswordField, value) != true)) {
                    this.EmailImapPasswordField = value;
                    this.RaisePropertyChanged("EmailImapPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SaslMechanism EmailImapSaslMechanism {
            get {
                return this.EmailImapSaslMechanismField;
            }
            set {
                if ((this.EmailImapSaslMechanismField.Equals(value) != true)) {
                    this.EmailImapSaslMechanismField = value;
                    this.RaisePropertyChanged("EmailImapSaslMechanism");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier {
            get {
                return this.IdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentifierField, value) != true)) {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MQTTReceiverId {
            get {
                return this.MQTTReceiverIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MQTTReceiverIdField, value) != true)) {
                    this.MQTTReceiverIdField = value;
                    this.RaisePropertyChanged("MQTTReceiverId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MQTTService {
            get {
                return this.MQTTServiceField;
            }
            set {
                if ((object.ReferenceEquals(this.MQTTServiceField, value) != true)) {
                    this.MQTTServiceField = value;
                    this.RaisePropertyChanged("MQTTService");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignalRService {
            get {
                return this.SignalRServiceField;
            }
            set {
                if ((object.ReferenceEquals(this.SignalRServiceField, value) != true)) {
                    this.SignalRServiceField = value;
                    this.RaisePropertyChanged("SignalRService");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseMQTT {
            get {
                return this.UseMQTTField;
            }
            set {
                if ((this.UseMQTTField.Equals(value) != true)) {
                    this.UseMQTTField = value;
                    this.RaisePropertyChanged("UseMQTT");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSignalR {
            get {
                return this.UseSignalRField;
            }
            set {
                if ((this.UseSignalRField.Equals(value) != true)) {
                    this.UseSignalRField = value;
                    this.RaisePropertyChanged("UseSignalR");
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="MPMainConfig.SaslMechanism", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum SaslMechanism : int {

            [System.Runtime.Serialization.EnumMemberAttribute()]
            Login = 0,

            [System.Runtime.Serialization.EnumMemberAttribute()]
            CramMd5 = 1,
        }
    }
}
