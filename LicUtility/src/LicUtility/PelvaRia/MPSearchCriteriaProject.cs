namespace LicUtility.PelvaRia {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPSearchCriteriaProject", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
    public class MPSearchCriteriaProject : LicUtility.PelvaRia.MPBaseSearchToExtend {
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> EndTimeFromField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> EndTimeToField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> IdCompanyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> IdCustomerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<bool> IsPublishedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<int> OwnerIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private LicUtility.PelvaRia.MPSearchCriteriaCostCenter SearchCriteriaCostCenterField;
        
        [System.Runtime.Serialization.OptionalField()]
        private LicUtility.PelvaRia.MPSearchCriteriaPerson SearchCriteriaCustomerField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SearchFullTextField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> StartTimeFromField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> StartTimeToField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<LicUtility.PelvaRia.MPDefinitioneState> StateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<LicUtility.PelvaRia.MPProject.eTypeProject> TypeProjectField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndTimeFrom {
            get {
                return this.EndTimeFromField;
            }
            set {
                if ((this.EndTimeFromField.Equals(value) != true)) {
                    this.EndTimeFromField = value;
                    this.RaisePropertyChanged("EndTimeFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndTimeTo {
            get {
                return this.EndTimeToField;
            }
            set {
                if ((this.EndTimeToField.Equals(value) != true)) {
                    this.EndTimeToField = value;
                    this.RaisePropertyChanged("EndTimeTo");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsPublished {
            get {
                return this.IsPublishedField;
            }
            set {
                if ((this.IsPublishedField.Equals(value) != true)) {
                    this.IsPublishedField = value;
                    this.RaisePropertyChanged("IsPublished");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OwnerId {
            get {
                return this.OwnerIdField;
            }
            set {
                if ((this.OwnerIdField.Equals(value) != true)) {
                    this.OwnerIdField = value;
                    this.RaisePropertyChanged("OwnerId");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPSearchCriteriaPerson SearchCriteriaCustomer {
            get {
                return this.SearchCriteriaCustomerField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaCustomerField, value) != true)) {
                    this.SearchCriteriaCustomerField = value;
                    this.RaisePropertyChanged("SearchCriteriaCustomer");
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
        public System.Nullable<System.DateTime> StartTimeFrom {
            get {
                return this.StartTimeFromField;
            }
            set {
                if ((this.StartTimeFromField.Equals(value) != true)) {
                    this.StartTimeFromField = value;
                    this.RaisePropertyChanged("StartTimeFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartTimeTo {
            get {
                return this.StartTimeToField;
            }
            set {
                if ((this.StartTimeToField.Equals(value) != true)) {
                    this.StartTimeToField = value;
                    this.RaisePropertyChanged("StartTimeTo");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.MPProject.eTypeProject> TypeProject {
            get {
                return this.TypeProjectField;
            }
            set {
                if ((this.TypeProjectField.Equals(value) != true)) {
                    this.TypeProjectField = value;
                    this.RaisePropertyChanged("TypeProject");
                }
            }
        }
    }
}
