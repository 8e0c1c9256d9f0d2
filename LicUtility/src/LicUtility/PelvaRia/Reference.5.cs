namespace LicUtility.PelvaRia {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Descrizione per LicUtility.PelvaRia.MPSearchCriteriaInstallationPlant.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaInstallationPlant", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaInstallationPlant : LicUtility.PelvaRia.MPBaseSearchCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CostCenterIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EndDateToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InstallationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ProjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ResponsibleIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartDateFromField;
        
        /// <summary>
        /// Ottiene o imposta il valore CostCenterId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CostCenterId {
            get {
                return this.CostCenterIdField;
            }
            set {
                if ((this.CostCenterIdField.Equals(value) != true)) {
                    this.CostCenterIdField = value;
                    this.RaisePropertyChanged("CostCenterId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore EndDateTo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndDateTo {
            get {
                return this.EndDateToField;
            }
            set {
                if ((this.EndDateToField.Equals(value) != true)) {
                    this.EndDateToField = value;
                    this.RaisePropertyChanged("EndDateTo");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore InstallationId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InstallationId {
            get {
                return this.InstallationIdField;
            }
            set {
                if ((this.InstallationIdField.Equals(value) != true)) {
                    this.InstallationIdField = value;
                    this.RaisePropertyChanged("InstallationId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ProjectId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProjectId {
            get {
                return this.ProjectIdField;
            }
            set {
                if ((this.ProjectIdField.Equals(value) != true)) {
                    this.ProjectIdField = value;
                    this.RaisePropertyChanged("ProjectId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ResponsibleId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ResponsibleId {
            get {
                return this.ResponsibleIdField;
            }
            set {
                if ((this.ResponsibleIdField.Equals(value) != true)) {
                    this.ResponsibleIdField = value;
                    this.RaisePropertyChanged("ResponsibleId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchFullText.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchFullText {
            get {
                return this.SearchFullTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchFullTextField, value) != true)) {
                    this.SearchFullTextField = value;
                    this.RaisePropertyChanged("SearchFullText");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore StartDateFrom.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartDateFrom {
            get {
                return this.StartDateFromField;
            }
            set {
                if ((this.StartDateFromField.Equals(value) != true)) {
                    this.StartDateFromField = value;
                    this.RaisePropertyChanged("StartDateFrom");
                }
            }
        }
    }

    /// <summary>
    /// Descrizione per LicUtility.PelvaRia.MPSearchCriteriaJobOrder.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaJobOrder", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaJobOrder : LicUtility.PelvaRia.MPSearchCriteriaTask {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InstallationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InstallationPlantIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaInstallation SearchCriteriaInstallationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullText1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TicketIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPJobOrder.eTypeOrder> TypeOrderField;
        
        /// <summary>
        /// Ottiene o imposta il valore InstallationId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InstallationId {
            get {
                return this.InstallationIdField;
            }
            set {
                if ((this.InstallationIdField.Equals(value) != true)) {
                    this.InstallationIdField = value;
                    this.RaisePropertyChanged("InstallationId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore InstallationPlantId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InstallationPlantId {
            get {
                return this.InstallationPlantIdField;
            }
            set {
                if ((this.InstallationPlantIdField.Equals(value) != true)) {
                    this.InstallationPlantIdField = value;
                    this.RaisePropertyChanged("InstallationPlantId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchCriteriaInstallation.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaInstallation SearchCriteriaInstallation {
            get {
                return this.SearchCriteriaInstallationField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaInstallationField, value) != true)) {
                    this.SearchCriteriaInstallationField = value;
                    this.RaisePropertyChanged("SearchCriteriaInstallation");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchFullText1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="SearchFullText")]
        public string SearchFullText1 {
            get {
                return this.SearchFullText1Field;
            }
            set {
                if ((object.ReferenceEquals(this.SearchFullText1Field, value) != true)) {
                    this.SearchFullText1Field = value;
                    this.RaisePropertyChanged("SearchFullText1");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore TicketId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TicketId {
            get {
                return this.TicketIdField;
            }
            set {
                if ((this.TicketIdField.Equals(value) != true)) {
                    this.TicketIdField = value;
                    this.RaisePropertyChanged("TicketId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore TypeOrder.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPJobOrder.eTypeOrder> TypeOrder {
            get {
                return this.TypeOrderField;
            }
            set {
                if ((this.TypeOrderField.Equals(value) != true)) {
                    this.TypeOrderField = value;
                    this.RaisePropertyChanged("TypeOrder");
                }
            }
        }
    }

    /// <summary>
    /// Descrizione per LicUtility.PelvaRia.MPSearchCriteriaTask.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaTask", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicUtility.PelvaRia.MPSearchCriteriaJobOrder))]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaTask : LicUtility.PelvaRia.MPSearchCriteriaActivity {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPTask.eCompletedState> CompletedStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExpirationFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExpirationToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartToField;
        
        /// <summary>
        /// Ottiene o imposta il valore CompletedState.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPTask.eCompletedState> CompletedState {
            get {
                return this.CompletedStateField;
            }
            set {
                if ((this.CompletedStateField.Equals(value) != true)) {
                    this.CompletedStateField = value;
                    this.RaisePropertyChanged("CompletedState");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ExpirationFrom.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpirationFrom {
            get {
                return this.ExpirationFromField;
            }
            set {
                if ((this.ExpirationFromField.Equals(value) != true)) {
                    this.ExpirationFromField = value;
                    this.RaisePropertyChanged("ExpirationFrom");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ExpirationTo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpirationTo {
            get {
                return this.ExpirationToField;
            }
            set {
                if ((this.ExpirationToField.Equals(value) != true)) {
                    this.ExpirationToField = value;
                    this.RaisePropertyChanged("ExpirationTo");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore StartFrom.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartFrom {
            get {
                return this.StartFromField;
            }
            set {
                if ((this.StartFromField.Equals(value) != true)) {
                    this.StartFromField = value;
                    this.RaisePropertyChanged("StartFrom");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore StartTo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartTo {
            get {
                return this.StartToField;
            }
            set {
                if ((this.StartToField.Equals(value) != true)) {
                    this.StartToField = value;
                    this.RaisePropertyChanged("StartTo");
                }
            }
        }
    }

    /// <summary>
    /// Descrizione per LicUtility.PelvaRia.MPSearchCriteriaInstallation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaInstallation", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaInstallation : LicUtility.PelvaRia.MPBaseSearchToExtend {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCostCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdResponsibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ParentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaCostCenter SearchCriteriaCostCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> StateField;
        
        /// <summary>
        /// Ottiene o imposta il valore Code.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore IdCostCenter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdCostCenter {
            get {
                return this.IdCostCenterField;
            }
            set {
                if ((this.IdCostCenterField.Equals(value) != true)) {
                    this.IdCostCenterField = value;
                    this.RaisePropertyChanged("IdCostCenter");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore IdResponsible.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdResponsible {
            get {
                return this.IdResponsibleField;
            }
            set {
                if ((this.IdResponsibleField.Equals(value) != true)) {
                    this.IdResponsibleField = value;
                    this.RaisePropertyChanged("IdResponsible");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ParentId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchCriteriaCostCenter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaCostCenter SearchCriteriaCostCenter {
            get {
                return this.SearchCriteriaCostCenterField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaCostCenterField, value) != true)) {
                    this.SearchCriteriaCostCenterField = value;
                    this.RaisePropertyChanged("SearchCriteriaCostCenter");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchFullText.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchFullText {
            get {
                return this.SearchFullTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchFullTextField, value) != true)) {
                    this.SearchFullTextField = value;
                    this.RaisePropertyChanged("SearchFullText");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore State.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }

    /// <summary>
    /// Descrizione per LicUtility.PelvaRia.MPSearchCriteriaCostCenter.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaCostCenter", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaCostCenter : LicUtility.PelvaRia.MPBaseSearchToExtend {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CompanyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCustomerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdParentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ProjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProtocolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaProject SearchCriteriaProjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPCostCenter.eTypeCostCenter> TypeCostCenterField;
        
        /// <summary>
        /// Ottiene o imposta il valore Code.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore CompanyId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CompanyId {
            get {
                return this.CompanyIdField;
            }
            set {
                if ((this.CompanyIdField.Equals(value) != true)) {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// Ottiene o imposta il valore Guid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid {
            get {
                return this.GuidField;
            }
            set {
                if ((object.ReferenceEquals(this.GuidField, value) != true)) {
                    this.GuidField = value;
                    this.RaisePropertyChanged("Guid");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore IdCustomer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdCustomer {
            get {
                return this.IdCustomerField;
            }
            set {
                if ((this.IdCustomerField.Equals(value) != true)) {
                    this.IdCustomerField = value;
                    this.RaisePropertyChanged("IdCustomer");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore IdParent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdParent {
            get {
                return this.IdParentField;
            }
            set {
                if ((this.IdParentField.Equals(value) != true)) {
                    this.IdParentField = value;
                    this.RaisePropertyChanged("IdParent");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore ProjectId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProjectId {
            get {
                return this.ProjectIdField;
            }
            set {
                if ((this.ProjectIdField.Equals(value) != true)) {
                    this.ProjectIdField = value;
                    this.RaisePropertyChanged("ProjectId");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore Protocol.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                if ((object.ReferenceEquals(this.ProtocolField, value) != true)) {
                    this.ProtocolField = value;
                    this.RaisePropertyChanged("Protocol");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchCriteriaProject.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaProject SearchCriteriaProject {
            get {
                return this.SearchCriteriaProjectField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaProjectField, value) != true)) {
                    this.SearchCriteriaProjectField = value;
                    this.RaisePropertyChanged("SearchCriteriaProject");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore SearchFullText.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchFullText {
            get {
                return this.SearchFullTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchFullTextField, value) != true)) {
                    this.SearchFullTextField = value;
                    this.RaisePropertyChanged("SearchFullText");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore State.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        /// <summary>
        /// Ottiene o imposta il valore TypeCostCenter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPCostCenter.eTypeCostCenter> TypeCostCenter {
            get {
                return this.TypeCostCenterField;
            }
            set {
                if ((this.TypeCostCenterField.Equals(value) != true)) {
                    this.TypeCostCenterField = value;
                    this.RaisePropertyChanged("TypeCostCenter");
                }
            }
        }
    }
}
