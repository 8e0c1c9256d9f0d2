namespace LicUtility.PelvaRia {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SupplierProductWithPrice", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BOSupport")]
    [System.SerializableAttribute()]
    public partial class SupplierProductWithPrice : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMainSupplierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PersonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.MPProduct ProductField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalCode {
            get {
                return this.ExternalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalCodeField, value) != true)) {
                    this.ExternalCodeField = value;
                    this.RaisePropertyChanged("ExternalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMainSupplier {
            get {
                return this.IsMainSupplierField;
            }
            set {
                if ((this.IsMainSupplierField.Equals(value) != true)) {
                    this.IsMainSupplierField = value;
                    this.RaisePropertyChanged("IsMainSupplier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PersonId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price {
            get {
                return this.PriceField;
            }
            set {
                if ((this.PriceField.Equals(value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.MPProduct Product {
            get {
                return this.ProductField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductField, value) != true)) {
                    this.ProductField = value;
                    this.RaisePropertyChanged("Product");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPBaseSearchCriteria", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.SerializableAttribute()]
#if false // the known types name pieces of the proxy left out of the build (see README)
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaBaseActivity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaActivity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaActivityCommand))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTask))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaJobOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPBaseSearchToExtend))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAttachment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaGeoAttachment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaBillOfMaterial))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCostCenter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaProject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPerson))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCategoryActivity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaBaseSale))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAccountingJornEntry))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAccountingJornRow))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAccountingPlan))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaProduct))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaDdt))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaQuote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaInvoice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPersonContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaBaseSaleRow))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaQuoteRow))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaDdtRow))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaMaintenance_Replacement))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaProductPersonRow))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaDataExtendedTable))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaUser))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaInstallation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTicket))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCausalTransport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCheckListMaintenance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaInstallationPlant))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaDbVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaDevice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaEmailStatistic))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaFinancialResource))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaGeoCity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaGeoCounty))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaGeoNation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaGeoRegion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAcl))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaBuilding))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaMaintenance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPayment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPersistentObjectType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPaymentType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaProductDownloadLink))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaPushRegisterNotif))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaRptTemplate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAccountingCausal))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaAccountingParticle))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaCompany))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaMainStream))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaManufacturer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaShippingType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTerrain))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTitolarita))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaUserGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaVatMovement))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTaskPersonExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaJobOrderPersonExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTicketExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaTicketPersonExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaInstallationExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaJobOrderExtension))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPSearchCriteriaMaintenanceExtension))]
#endif
    public partial class MPBaseSearchCriteria : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LicUtility.PelvaRia.ExtensionSearchField> AndFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<LicUtility.PelvaRia.XpoUtilityColumnOrder> ColmOrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtensionFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> MapExcludedGUIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> MapGUIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> MapGeneratedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> OidsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LicUtility.PelvaRia.ExtensionSearchField> OrFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderColumnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> PluginTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TakeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicUtility.PelvaRia.XpoUtilityeTypeSearch TypeSearchField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LicUtility.PelvaRia.ExtensionSearchField> AndFields {
            get {
                return this.AndFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.AndFieldsField, value) != true)) {
                    this.AndFieldsField = value;
                    this.RaisePropertyChanged("AndFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<LicUtility.PelvaRia.XpoUtilityColumnOrder> ColmOrder {
            get {
                return this.ColmOrderField;
            }
            set {
                if ((this.ColmOrderField.Equals(value) != true)) {
                    this.ColmOrderField = value;
                    this.RaisePropertyChanged("ColmOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtensionFilter {
            get {
                return this.ExtensionFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtensionFilterField, value) != true)) {
                    this.ExtensionFilterField = value;
                    this.RaisePropertyChanged("ExtensionFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int From {
            get {
                return this.FromField;
            }
            set {
                if ((this.FromField.Equals(value) != true)) {
                    this.FromField = value;
                    this.RaisePropertyChanged("From");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> MapExcludedGUIDs {
            get {
                return this.MapExcludedGUIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.MapExcludedGUIDsField, value) != true)) {
                    this.MapExcludedGUIDsField = value;
                    this.RaisePropertyChanged("MapExcludedGUIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapGUID {
            get {
                return this.MapGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MapGUIDField, value) != true)) {
                    this.MapGUIDField = value;
                    this.RaisePropertyChanged("MapGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> MapGUIDs {
            get {
                return this.MapGUIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.MapGUIDsField, value) != true)) {
                    this.MapGUIDsField = value;
                    this.RaisePropertyChanged("MapGUIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> MapGenerated {
            get {
                return this.MapGeneratedField;
            }
            set {
                if ((this.MapGeneratedField.Equals(value) != true)) {
                    this.MapGeneratedField = value;
                    this.RaisePropertyChanged("MapGenerated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Oid {
            get {
                return this.OidField;
            }
            set {
                if ((this.OidField.Equals(value) != true)) {
                    this.OidField = value;
                    this.RaisePropertyChanged("Oid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> Oids {
            get {
                return this.OidsField;
            }
            set {
                if ((object.ReferenceEquals(this.OidsField, value) != true)) {
                    this.OidsField = value;
                    this.RaisePropertyChanged("Oids");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LicUtility.PelvaRia.ExtensionSearchField> OrFields {
            get {
                return this.OrFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.OrFieldsField, value) != true)) {
                    this.OrFieldsField = value;
                    this.RaisePropertyChanged("OrFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderColumn {
            get {
                return this.OrderColumnField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderColumnField, value) != true)) {
                    this.OrderColumnField = value;
                    this.RaisePropertyChanged("OrderColumn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> PluginTypes {
            get {
                return this.PluginTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.PluginTypesField, value) != true)) {
                    this.PluginTypesField = value;
                    this.RaisePropertyChanged("PluginTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Take {
            get {
                return this.TakeField;
            }
            set {
                if ((this.TakeField.Equals(value) != true)) {
                    this.TakeField = value;
                    this.RaisePropertyChanged("Take");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicUtility.PelvaRia.XpoUtilityeTypeSearch TypeSearch {
            get {
                return this.TypeSearchField;
            }
            set {
                if ((this.TypeSearchField.Equals(value) != true)) {
                    this.TypeSearchField = value;
                    this.RaisePropertyChanged("TypeSearch");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
