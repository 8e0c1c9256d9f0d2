namespace LicUtility.PelvaRia {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaAccountingJornEntry", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaAccountingJornEntry : LicUtility.PelvaRia.MPBaseSearchCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CausalIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> CausalIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CompanyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludePaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InvoiceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> InvoiceIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PaymentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PersonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> PersonIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaAccountingJornRow SearchCriteriaAccountingJornRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPAccountingCausal.eTypeAccountingCausal> TypeCausalField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CausalId {
            get {
                return this.CausalIdField;
            }
            set {
                if ((this.CausalIdField.Equals(value) != true)) {
                    this.CausalIdField = value;
                    this.RaisePropertyChanged("CausalId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> CausalIds {
            get {
                return this.CausalIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.CausalIdsField, value) != true)) {
                    this.CausalIdsField = value;
                    this.RaisePropertyChanged("CausalIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateFrom {
            get {
                return this.DateFromField;
            }
            set {
                if ((this.DateFromField.Equals(value) != true)) {
                    this.DateFromField = value;
                    this.RaisePropertyChanged("DateFrom");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateTo {
            get {
                return this.DateToField;
            }
            set {
                if ((this.DateToField.Equals(value) != true)) {
                    this.DateToField = value;
                    this.RaisePropertyChanged("DateTo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludePayments {
            get {
                return this.IncludePaymentsField;
            }
            set {
                if ((this.IncludePaymentsField.Equals(value) != true)) {
                    this.IncludePaymentsField = value;
                    this.RaisePropertyChanged("IncludePayments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InvoiceId {
            get {
                return this.InvoiceIdField;
            }
            set {
                if ((this.InvoiceIdField.Equals(value) != true)) {
                    this.InvoiceIdField = value;
                    this.RaisePropertyChanged("InvoiceId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> InvoiceIds {
            get {
                return this.InvoiceIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceIdsField, value) != true)) {
                    this.InvoiceIdsField = value;
                    this.RaisePropertyChanged("InvoiceIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PaymentId {
            get {
                return this.PaymentIdField;
            }
            set {
                if ((this.PaymentIdField.Equals(value) != true)) {
                    this.PaymentIdField = value;
                    this.RaisePropertyChanged("PaymentId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PersonId {
            get {
                return this.PersonIdField;
            }
            set {
                if ((this.PersonIdField.Equals(value) != true)) {
                    this.PersonIdField = value;
                    this.RaisePropertyChanged("PersonId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> PersonIds {
            get {
                return this.PersonIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.PersonIdsField, value) != true)) {
                    this.PersonIdsField = value;
                    this.RaisePropertyChanged("PersonIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaAccountingJornRow SearchCriteriaAccountingJornRow {
            get {
                return this.SearchCriteriaAccountingJornRowField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaAccountingJornRowField, value) != true)) {
                    this.SearchCriteriaAccountingJornRowField = value;
                    this.RaisePropertyChanged("SearchCriteriaAccountingJornRow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPAccountingCausal.eTypeAccountingCausal> TypeCausal {
            get {
                return this.TypeCausalField;
            }
            set {
                if ((this.TypeCausalField.Equals(value) != true)) {
                    this.TypeCausalField = value;
                    this.RaisePropertyChanged("TypeCausal");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaAccountingJornRow", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaAccountingJornRow : LicUtility.PelvaRia.MPBaseSearchCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> AccountingCausalIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> AccountingPlanIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdAccountingJournalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdAccountingPlanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdPersonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludePaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaAccountingJornEntry SearchCriteriaAccountingJornalEntryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaAccountingPlan SearchCriteriaAccountingPlanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPSearchCriteriaInvoice SearchCriteriaInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountingsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AccountingCausalIds {
            get {
                return this.AccountingCausalIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountingCausalIdsField, value) != true)) {
                    this.AccountingCausalIdsField = value;
                    this.RaisePropertyChanged("AccountingCausalIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AccountingPlanIds {
            get {
                return this.AccountingPlanIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountingPlanIdsField, value) != true)) {
                    this.AccountingPlanIdsField = value;
                    this.RaisePropertyChanged("AccountingPlanIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateFrom {
            get {
                return this.DateFromField;
            }
            set {
                if ((this.DateFromField.Equals(value) != true)) {
                    this.DateFromField = value;
                    this.RaisePropertyChanged("DateFrom");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateTo {
            get {
                return this.DateToField;
            }
            set {
                if ((this.DateToField.Equals(value) != true)) {
                    this.DateToField = value;
                    this.RaisePropertyChanged("DateTo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdAccountingJournal {
            get {
                return this.IdAccountingJournalField;
            }
            set {
                if ((this.IdAccountingJournalField.Equals(value) != true)) {
                    this.IdAccountingJournalField = value;
                    this.RaisePropertyChanged("IdAccountingJournal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdAccountingPlan {
            get {
                return this.IdAccountingPlanField;
            }
            set {
                if ((this.IdAccountingPlanField.Equals(value) != true)) {
                    this.IdAccountingPlanField = value;
                    this.RaisePropertyChanged("IdAccountingPlan");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdCompany {
            get {
                return this.IdCompanyField;
            }
            set {
                if ((this.IdCompanyField.Equals(value) != true)) {
                    this.IdCompanyField = value;
                    this.RaisePropertyChanged("IdCompany");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdInvoice {
            get {
                return this.IdInvoiceField;
            }
            set {
                if ((this.IdInvoiceField.Equals(value) != true)) {
                    this.IdInvoiceField = value;
                    this.RaisePropertyChanged("IdInvoice");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdPerson {
            get {
                return this.IdPersonField;
            }
            set {
                if ((this.IdPersonField.Equals(value) != true)) {
                    this.IdPersonField = value;
                    this.RaisePropertyChanged("IdPerson");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludePayments {
            get {
                return this.IncludePaymentsField;
            }
            set {
                if ((this.IncludePaymentsField.Equals(value) != true)) {
                    this.IncludePaymentsField = value;
                    this.RaisePropertyChanged("IncludePayments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaAccountingJornEntry SearchCriteriaAccountingJornalEntry {
            get {
                return this.SearchCriteriaAccountingJornalEntryField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaAccountingJornalEntryField, value) != true)) {
                    this.SearchCriteriaAccountingJornalEntryField = value;
                    this.RaisePropertyChanged("SearchCriteriaAccountingJornalEntry");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaAccountingPlan SearchCriteriaAccountingPlan {
            get {
                return this.SearchCriteriaAccountingPlanField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaAccountingPlanField, value) != true)) {
                    this.SearchCriteriaAccountingPlanField = value;
                    this.RaisePropertyChanged("SearchCriteriaAccountingPlan");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaInvoice SearchCriteriaInvoice {
            get {
                return this.SearchCriteriaInvoiceField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaInvoiceField, value) != true)) {
                    this.SearchCriteriaInvoiceField = value;
                    this.RaisePropertyChanged("SearchCriteriaInvoice");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccounting {
            get {
                return this.TypeAccountingField;
            }
            set {
                if ((this.TypeAccountingField.Equals(value) != true)) {
                    this.TypeAccountingField = value;
                    this.RaisePropertyChanged("TypeAccounting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountings {
            get {
                return this.TypeAccountingsField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeAccountingsField, value) != true)) {
                    this.TypeAccountingsField = value;
                    this.RaisePropertyChanged("TypeAccountings");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaAccountingPlan", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaAccountingPlan : LicUtility.PelvaRia.MPBaseSearchCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> ExcludeCodesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdMasterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eModeAccounting> ModeAccountingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountingsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Code {
            get {
                return this.CodeField;
            }
            set {
                if ((this.CodeField.Equals(value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ExcludeCodes {
            get {
                return this.ExcludeCodesField;
            }
            set {
                if ((object.ReferenceEquals(this.ExcludeCodesField, value) != true)) {
                    this.ExcludeCodesField = value;
                    this.RaisePropertyChanged("ExcludeCodes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdCompany {
            get {
                return this.IdCompanyField;
            }
            set {
                if ((this.IdCompanyField.Equals(value) != true)) {
                    this.IdCompanyField = value;
                    this.RaisePropertyChanged("IdCompany");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdMaster {
            get {
                return this.IdMasterField;
            }
            set {
                if ((this.IdMasterField.Equals(value) != true)) {
                    this.IdMasterField = value;
                    this.RaisePropertyChanged("IdMaster");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eModeAccounting> ModeAccounting {
            get {
                return this.ModeAccountingField;
            }
            set {
                if ((this.ModeAccountingField.Equals(value) != true)) {
                    this.ModeAccountingField = value;
                    this.RaisePropertyChanged("ModeAccounting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccounting {
            get {
                return this.TypeAccountingField;
            }
            set {
                if ((this.TypeAccountingField.Equals(value) != true)) {
                    this.TypeAccountingField = value;
                    this.RaisePropertyChanged("TypeAccounting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LicUtility.PelvaRia.MPAccountingPlan.eTypeAccounting> TypeAccountings {
            get {
                return this.TypeAccountingsField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeAccountingsField, value) != true)) {
                    this.TypeAccountingsField = value;
                    this.RaisePropertyChanged("TypeAccountings");
                }
            }
        }
    }
}
