namespace LicUtility.PelvaRia {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPBaseFiscal", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPDdt))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPInvoice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPQuote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MPOrder))]
    public class MPBaseFiscal : MPBaseToExtend {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double amountVATField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codeNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codeNumberComputeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string commandField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int companyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double discountAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime entryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime issueDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int languageIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string noteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int numberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ownerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int paymentTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personCapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryCapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryNationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDeliveryProvinceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personDenominationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int personIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personNationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personProvinceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personSurnameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personTaxCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string personVATField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int priceListIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double taxableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double totalField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AmountVAT {
            get {
                return this.amountVATField;
            }
            set {
                if (!this.amountVATField.Equals(value)) {
                    this.amountVATField = value;
                    this.RaisePropertyChanged("AmountVAT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeNumber {
            get {
                return this.codeNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.codeNumberField, value)) {
                    this.codeNumberField = value;
                    this.RaisePropertyChanged("CodeNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeNumberCompute {
            get {
                return this.codeNumberComputeField;
            }
            set {
                if (!object.ReferenceEquals(this.codeNumberComputeField, value)) {
                    this.codeNumberComputeField = value;
                    this.RaisePropertyChanged("CodeNumberCompute");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Command {
            get {
                return this.commandField;
            }
            set {
                if (!object.ReferenceEquals(this.commandField, value)) {
                    this.commandField = value;
                    this.RaisePropertyChanged("Command");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CompanyId {
            get {
                return this.companyIdField;
            }
            set {
                if (!this.companyIdField.Equals(value)) {
                    this.companyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DiscountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                if (!this.discountAmountField.Equals(value)) {
                    this.discountAmountField = value;
                    this.RaisePropertyChanged("DiscountAmount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Entry {
            get {
                return this.entryField;
            }
            set {
                if (!this.entryField.Equals(value)) {
                    this.entryField = value;
                    this.RaisePropertyChanged("Entry");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                if (!this.issueDateField.Equals(value)) {
                    this.issueDateField = value;
                    this.RaisePropertyChanged("IssueDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LanguageId {
            get {
                return this.languageIdField;
            }
            set {
                if (!this.languageIdField.Equals(value)) {
                    this.languageIdField = value;
                    this.RaisePropertyChanged("LanguageId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                if (!object.ReferenceEquals(this.noteField, value)) {
                    this.noteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                if (!this.numberField.Equals(value)) {
                    this.numberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                if (!this.ownerIdField.Equals(value)) {
                    this.ownerIdField = value;
                    this.RaisePropertyChanged("OwnerId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentTypeId {
            get {
                return this.paymentTypeIdField;
            }
            set {
                if (!this.paymentTypeIdField.Equals(value)) {
                    this.paymentTypeIdField = value;
                    this.RaisePropertyChanged("PaymentTypeId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonAddress {
            get {
                return this.personAddressField;
            }
            set {
                if (!object.ReferenceEquals(this.personAddressField, value)) {
                    this.personAddressField = value;
                    this.RaisePropertyChanged("PersonAddress");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonCap {
            get {
                return this.personCapField;
            }
            set {
                if (!object.ReferenceEquals(this.personCapField, value)) {
                    this.personCapField = value;
                    this.RaisePropertyChanged("PersonCap");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonCity {
            get {
                return this.personCityField;
            }
            set {
                if (!object.ReferenceEquals(this.personCityField, value)) {
                    this.personCityField = value;
                    this.RaisePropertyChanged("PersonCity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonCompany {
            get {
                return this.personCompanyField;
            }
            set {
                if (!object.ReferenceEquals(this.personCompanyField, value)) {
                    this.personCompanyField = value;
                    this.RaisePropertyChanged("PersonCompany");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDelivery {
            get {
                return this.personDeliveryField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryField, value)) {
                    this.personDeliveryField = value;
                    this.RaisePropertyChanged("PersonDelivery");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDeliveryAddress {
            get {
                return this.personDeliveryAddressField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryAddressField, value)) {
                    this.personDeliveryAddressField = value;
                    this.RaisePropertyChanged("PersonDeliveryAddress");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDeliveryCap {
            get {
                return this.personDeliveryCapField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryCapField, value)) {
                    this.personDeliveryCapField = value;
                    this.RaisePropertyChanged("PersonDeliveryCap");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDeliveryCity {
            get {
                return this.personDeliveryCityField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryCityField, value)) {
                    this.personDeliveryCityField = value;
                    this.RaisePropertyChanged("PersonDeliveryCity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDeliveryNation {
            get {
                return this.personDeliveryNationField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryNationField, value)) {
                    this.personDeliveryNationField = value;
                    this.RaisePropertyChanged("PersonDeliveryNation");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDeliveryProvince {
            get {
                return this.personDeliveryProvinceField;
            }
            set {
                if (!object.ReferenceEquals(this.personDeliveryProvinceField, value)) {
                    this.personDeliveryProvinceField = value;
                    this.RaisePropertyChanged("PersonDeliveryProvince");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonDenomination {
            get {
                return this.personDenominationField;
            }
            set {
                if (!object.ReferenceEquals(this.personDenominationField, value)) {
                    this.personDenominationField = value;
                    this.RaisePropertyChanged("PersonDenomination");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PersonId {
            get {
                return this.personIdField;
            }
            set {
                if (!this.personIdField.Equals(value)) {
                    this.personIdField = value;
                    this.RaisePropertyChanged("PersonId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonName {
            get {
                return this.personNameField;
            }
            set {
                if (!object.ReferenceEquals(this.personNameField, value)) {
                    this.personNameField = value;
                    this.RaisePropertyChanged("PersonName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonNation {
            get {
                return this.personNationField;
            }
            set {
                if (!object.ReferenceEquals(this.personNationField, value)) {
                    this.personNationField = value;
                    this.RaisePropertyChanged("PersonNation");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonProvince {
            get {
                return this.personProvinceField;
            }
            set {
                if (!object.ReferenceEquals(this.personProvinceField, value)) {
                    this.personProvinceField = value;
                    this.RaisePropertyChanged("PersonProvince");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonSurname {
            get {
                return this.personSurnameField;
            }
            set {
                if (!object.ReferenceEquals(this.personSurnameField, value)) {
                    this.personSurnameField = value;
                    this.RaisePropertyChanged("PersonSurname");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonTaxCode {
            get {
                return this.personTaxCodeField;
            }
            set {
                if (!object.ReferenceEquals(this.personTaxCodeField, value)) {
                    this.personTaxCodeField = value;
                    this.RaisePropertyChanged("PersonTaxCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonTitle {
            get {
                return this.personTitleField;
            }
            set {
                if (!object.ReferenceEquals(this.personTitleField, value)) {
                    this.personTitleField = value;
                    this.RaisePropertyChanged("PersonTitle");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonVAT {
            get {
                return this.personVATField;
            }
            set {
                if (!object.ReferenceEquals(this.personVATField, value)) {
                    this.personVATField = value;
                    this.RaisePropertyChanged("PersonVAT");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PriceListId {
            get {
                return this.priceListIdField;
            }
            set {
                if (!this.priceListIdField.Equals(value)) {
                    this.priceListIdField = value;
                    this.RaisePropertyChanged("PriceListId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                if (!object.ReferenceEquals(this.subjectField, value)) {
                    this.subjectField = value;
                    this.RaisePropertyChanged("Subject");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Taxable {
            get {
                return this.taxableField;
            }
            set {
                if (!this.taxableField.Equals(value)) {
                    this.taxableField = value;
                    this.RaisePropertyChanged("Taxable");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Total {
            get {
                return this.totalField;
            }
            set {
                if (!this.totalField.Equals(value)) {
                    this.totalField = value;
                    this.RaisePropertyChanged("Total");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPDdt", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPDdt : MPBaseFiscal {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string appearanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool candidateToInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int carrierIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string causalTransportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isAttachToInvoiceComputedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double packageWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int packagesNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int relatedInvoiceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string shippingTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> startTransportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private eTypeDdt typeDdtField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Appearance {
            get {
                return this.appearanceField;
            }
            set {
                if (!object.ReferenceEquals(this.appearanceField, value)) {
                    this.appearanceField = value;
                    this.RaisePropertyChanged("Appearance");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CandidateToInvoice {
            get {
                return this.candidateToInvoiceField;
            }
            set {
                if (!this.candidateToInvoiceField.Equals(value)) {
                    this.candidateToInvoiceField = value;
                    this.RaisePropertyChanged("CandidateToInvoice");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CarrierId {
            get {
                return this.carrierIdField;
            }
            set {
                if (!this.carrierIdField.Equals(value)) {
                    this.carrierIdField = value;
                    this.RaisePropertyChanged("CarrierId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CausalTransport {
            get {
                return this.causalTransportField;
            }
            set {
                if (!object.ReferenceEquals(this.causalTransportField, value)) {
                    this.causalTransportField = value;
                    this.RaisePropertyChanged("CausalTransport");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAttachToInvoiceComputed {
            get {
                return this.isAttachToInvoiceComputedField;
            }
            set {
                if (!this.isAttachToInvoiceComputedField.Equals(value)) {
                    this.isAttachToInvoiceComputedField = value;
                    this.RaisePropertyChanged("IsAttachToInvoiceComputed");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PackageWeight {
            get {
                return this.packageWeightField;
            }
            set {
                if (!this.packageWeightField.Equals(value)) {
                    this.packageWeightField = value;
                    this.RaisePropertyChanged("PackageWeight");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PackagesNumber {
            get {
                return this.packagesNumberField;
            }
            set {
                if (!this.packagesNumberField.Equals(value)) {
                    this.packagesNumberField = value;
                    this.RaisePropertyChanged("PackagesNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RelatedInvoiceId {
            get {
                return this.relatedInvoiceIdField;
            }
            set {
                if (!this.relatedInvoiceIdField.Equals(value)) {
                    this.relatedInvoiceIdField = value;
                    this.RaisePropertyChanged("RelatedInvoiceId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingType {
            get {
                return this.shippingTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.shippingTypeField, value)) {
                    this.shippingTypeField = value;
                    this.RaisePropertyChanged("ShippingType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartTransport {
            get {
                return this.startTransportField;
            }
            set {
                if (!this.startTransportField.Equals(value)) {
                    this.startTransportField = value;
                    this.RaisePropertyChanged("StartTransport");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public eTypeDdt TypeDdt {
            get {
                return this.typeDdtField;
            }
            set {
                if (!this.typeDdtField.Equals(value)) {
                    this.typeDdtField = value;
                    this.RaisePropertyChanged("TypeDdt");
                }
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="MPDdt.eTypeDdt", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eTypeDdt : int {
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Issued,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Received,
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPInvoice", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPInvoice : MPBaseFiscal {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int accountingCausalIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> documentRefDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string documentRefNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isConvertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> relatedInvoiceToCreditNoteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int relatedProFormaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private eTypeInvoice typeInvoiceField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountingCausalId {
            get {
                return this.accountingCausalIdField;
            }
            set {
                if (!this.accountingCausalIdField.Equals(value)) {
                    this.accountingCausalIdField = value;
                    this.RaisePropertyChanged("AccountingCausalId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DocumentRefDate {
            get {
                return this.documentRefDateField;
            }
            set {
                if (!this.documentRefDateField.Equals(value)) {
                    this.documentRefDateField = value;
                    this.RaisePropertyChanged("DocumentRefDate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentRefNumber {
            get {
                return this.documentRefNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.documentRefNumberField, value)) {
                    this.documentRefNumberField = value;
                    this.RaisePropertyChanged("DocumentRefNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConverted {
            get {
                return this.isConvertedField;
            }
            set {
                if (!this.isConvertedField.Equals(value)) {
                    this.isConvertedField = value;
                    this.RaisePropertyChanged("IsConverted");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RelatedInvoiceToCreditNoteId {
            get {
                return this.relatedInvoiceToCreditNoteIdField;
            }
            set {
                if (!this.relatedInvoiceToCreditNoteIdField.Equals(value)) {
                    this.relatedInvoiceToCreditNoteIdField = value;
                    this.RaisePropertyChanged("RelatedInvoiceToCreditNoteId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RelatedProFormaId {
            get {
                return this.relatedProFormaIdField;
            }
            set {
                if (!this.relatedProFormaIdField.Equals(value)) {
                    this.relatedProFormaIdField = value;
                    this.RaisePropertyChanged("RelatedProFormaId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public eTypeInvoice TypeInvoice {
            get {
                return this.typeInvoiceField;
            }
            set {
                if (!this.typeInvoiceField.Equals(value)) {
                    this.typeInvoiceField = value;
                    this.RaisePropertyChanged("TypeInvoice");
                }
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="MPInvoice.eTypeInvoice", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eTypeInvoice : int {
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            SalesInvoice,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            PurchaseInvoice,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ProFormaInvoice,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Deferred,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            GenericCost,
            
            /// <remarks/>
            [System.Runtime.Serialization.EnumMemberAttribute()]
            CreditNote,
        }
    }
}
