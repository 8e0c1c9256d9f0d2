namespace LicUtility.PelvaRia {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaAccountingParticle", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaAccountingParticle : MPBaseSearchCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdAccountingPlanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCausalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IdCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> IdsAccountingPlanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<MPDefinitioneState> StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<MPAccountingPlan.eTypeAccounting> TypePlanField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdCausal {
            get {
                return this.IdCausalField;
            }
            set {
                if ((this.IdCausalField.Equals(value) != true)) {
                    this.IdCausalField = value;
                    this.RaisePropertyChanged("IdCausal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> IdsAccountingPlan {
            get {
                return this.IdsAccountingPlanField;
            }
            set {
                if ((object.ReferenceEquals(this.IdsAccountingPlanField, value) != true)) {
                    this.IdsAccountingPlanField = value;
                    this.RaisePropertyChanged("IdsAccountingPlan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<MPDefinitioneState> State {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<MPAccountingPlan.eTypeAccounting> TypePlan {
            get {
                return this.TypePlanField;
            }
            set {
                if ((this.TypePlanField.Equals(value) != true)) {
                    this.TypePlanField = value;
                    this.RaisePropertyChanged("TypePlan");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaQuote", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaQuote : MPSearchCriteriaBaseSale {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExpiringDateFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExpiringDateToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<MPQuote.eStepQuote> StepField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private XpoComponeCriteriaBuilder StepsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpiringDateFrom {
            get {
                return this.ExpiringDateFromField;
            }
            set {
                if ((this.ExpiringDateFromField.Equals(value) != true)) {
                    this.ExpiringDateFromField = value;
                    this.RaisePropertyChanged("ExpiringDateFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpiringDateTo {
            get {
                return this.ExpiringDateToField;
            }
            set {
                if ((this.ExpiringDateToField.Equals(value) != true)) {
                    this.ExpiringDateToField = value;
                    this.RaisePropertyChanged("ExpiringDateTo");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<MPQuote.eStepQuote> Step {
            get {
                return this.StepField;
            }
            set {
                if ((this.StepField.Equals(value) != true)) {
                    this.StepField = value;
                    this.RaisePropertyChanged("Step");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public XpoComponeCriteriaBuilder Steps {
            get {
                return this.StepsField;
            }
            set {
                if ((object.ReferenceEquals(this.StepsField, value) != true)) {
                    this.StepsField = value;
                    this.RaisePropertyChanged("Steps");
                }
            }
        }
    }
}
