// The core of the generated PelvaRia WCF proxy that no file of the repository holds: the base
// business types, the few business and search types that MapService and the built pieces name, and
// the IPelvaRia contract with the 11 operations MapService calls (signatures as in PelvaRiaClient.cs).
#pragma warning disable 1591
namespace LicUtility.PelvaRia {
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// The data-contract name and namespace must equal the service's for the serializer to match
    /// elements, and the derived contracts below share this namespace.
    /// </summary>
    [DataContract(Name="MPBaseBusiness", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPBaseBusiness : object, IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        [OptionalField()]
        private int OidField;

        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        /// <summary>
        /// The setter raises PropertyChanged only when the value really changes, so writing the
        /// same value does not refresh bound views.
        /// </summary>
        [DataMember()]
        public int Oid {
            get { return this.OidField; }
            set {
                if ((this.OidField.Equals(value) != true)) {
                    this.OidField = value;
                    this.RaisePropertyChanged("Oid");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a handler removed between the null check and
        /// the call cannot lead to a call on null.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Adds no members, so it serializes only the inherited Oid and extension data; it sits between
    /// MPBaseBusiness and the person and product types.
    /// </summary>
    [DataContract(Name="MPBaseToExtend", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPBaseToExtend : MPBaseBusiness { }

    [DataContract(Name="MPBasePerson", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPBasePerson : MPBaseToExtend { }

    [DataContract(Name="MPBaseSearchToExtend", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPBaseSearchToExtend : MPBaseSearchCriteria { }

    [DataContract(Name="MPProduct", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPProduct : MPBaseToExtend {
        [OptionalField()]
        private string ActivationCodeField;

        [DataMember()]
        public string ActivationCode {
            get { return this.ActivationCodeField; }
            // Unlike Oid, this setter raises PropertyChanged on every write, even when the value
            // is the same.
            set { this.ActivationCodeField = value; this.RaisePropertyChanged("ActivationCode"); }
        }

        /// <summary>
        /// The contract name keeps the dotted form MPProduct.eProductTypology, while the C# type is
        /// nested instead. Only member 0 is declared, so only that value can be read or written.
        /// </summary>
        [DataContract(Name="MPProduct.eProductTypology", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eProductTypology : int { [EnumMember()] Product = 0 }

        [DataContract(Name="MPProduct.eProducProperty", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eProducProperty : int { [EnumMember()] None = 0 }
    }

    [DataContract(Name="MPProductDownloadLink", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPProductDownloadLink : MPBaseBusiness { }

    [DataContract(Name="MPProductPersonRow", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPProductPersonRow : MPBaseBusiness {
        [OptionalField()]
        private int ProductIdField;

        [DataMember()]
        public int ProductId {
            get { return this.ProductIdField; }
            // Like ActivationCode, this setter raises PropertyChanged on every write, without
            // comparing values.
            set { this.ProductIdField = value; this.RaisePropertyChanged("ProductId"); }
        }
    }

    /// <summary>
    /// Declares nothing beyond Oid, so the other fields the service sends end up in ExtensionData
    /// and go back unchanged.
    /// </summary>
    [DataContract(Name="MPCrmConfiguration", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPCrmConfiguration : MPBaseBusiness { }

    [DataContract(Name="MPAccountingCausal", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPAccountingCausal : MPBaseBusiness {
        [DataContract(Name="MPAccountingCausal.eTypeAccountingCausal", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eTypeAccountingCausal : int { [EnumMember()] None = 0 }
    }

    [DataContract(Name="MPAccountingPlan", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPAccountingPlan : MPBaseBusiness {
        [DataContract(Name="MPAccountingPlan.eTypeAccounting", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eTypeAccounting : int { [EnumMember()] None = 0 }

        [DataContract(Name="MPAccountingPlan.eModeAccounting", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
        public enum eModeAccounting : int { [EnumMember()] None = 0 }
    }

    /// <summary>
    /// This class has no extension data, so members other than Field, Operator and ValueToSearch
    /// are dropped when read.
    /// </summary>
    [DataContract(Name="ExtensionSearchField", Namespace="http://schemas.datacontract.org/2004/07/DBUtility.XpoSupport")]
    public class ExtensionSearchField {
        [DataMember()] public string Field { get; set; }
        [DataMember()] public XpoUtilityeOperator Operator { get; set; }
        [DataMember()] public string ValueToSearch { get; set; }
    }

    [DataContract(Name="MPSearchCriteriaProductDownloadLink", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaProductDownloadLink : MPBaseSearchCriteria { }

    [DataContract(Name="MPSearchCriteriaProductPersonRow", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaProductPersonRow : MPBaseSearchCriteria {
        /// <summary>
        /// Declared nullable, so a search can leave the person code unset.
        /// </summary>
        [DataMember()] public System.Nullable<int> PersonCode { get; set; }
    }

    [DataContract(Name="MPSearchCriteriaActivity", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaActivity : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaCategory", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaCategory : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaCategoryActivity", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaCategoryActivity : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaCostCenter", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaCostCenter : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaInvoice", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaInvoice : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaPersonContact", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaPersonContact : MPBaseSearchCriteria { }
    [DataContract(Name="MPSearchCriteriaQuoteRow", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public class MPSearchCriteriaQuoteRow : MPBaseSearchCriteria { }

    /// <summary>
    /// The contract name has dots that a C# name cannot hold, so the C# name joins the parts and
    /// the data-contract name gives the form the service uses.
    /// </summary>
    [DataContract(Name="MP.Definition.eState", Namespace="http://schemas.datacontract.org/2004/07/MPSharedObj.BO")]
    public enum MPDefinitioneState : int { [EnumMember()] Active = 0 }

    /// <summary>
    /// Data-contract enums are serialized by member name, so the names Ascending and Descending,
    /// not the numbers 0 and 1, must match the service.
    /// </summary>
    [DataContract(Name="XpoUtility.ColumnOrder", Namespace="http://schemas.datacontract.org/2004/07/DBUtility.XpoSupport")]
    public enum XpoUtilityColumnOrder : int { [EnumMember()] Ascending = 0, [EnumMember()] Descending = 1 }

    [DataContract(Name="XpoUtility.eTypeSearch", Namespace="http://schemas.datacontract.org/2004/07/DBUtility.XpoSupport")]
    public enum XpoUtilityeTypeSearch : int { [EnumMember()] And = 0, [EnumMember()] Or = 1 }

    /// <summary>
    /// The client endpoint in the configuration file is matched to this contract by the name
    /// PelvaRia.IPelvaRia.
    /// </summary>
    [ServiceContract(ConfigurationName="PelvaRia.IPelvaRia")]
    public interface IPelvaRia {
        /// <summary>
        /// Every operation returns the status and hands back its results in out parameters. WCF
        /// places out values in the reply whatever their position in the signature, so here they
        /// come before the inputs.
        /// </summary>
        [OperationContract()]
        StatuseStatus GetProducts(out int nTotal, out List<MPProduct> cProducts, MPSearchCriteriaProduct cSearchCriteria);
        [OperationContract()]
        StatuseStatus GetLinkDownload(out string csLink, int nIdProd, System.DateTime cEndDate);
        /// <summary>
        /// Operation names default to the method name and must be unique in a contract, so this
        /// second variant of GetLinkDownload carries its own name.
        /// </summary>
        [OperationContract()]
        StatuseStatus GetLinkDownload1(out string csLink, List<MPProductDownloadLink> cLinks, System.DateTime cEndDate);
        [OperationContract()]
        StatuseStatus GetProductDownloadLinks(out int nTotal, out List<MPProductDownloadLink> cProductDownloadLinks, MPSearchCriteriaProductDownloadLink cSearchCriteria);
        [OperationContract()]
        StatuseStatus GetPersonBySerialCode(out MPPerson cPerson, string csSerial);
        [OperationContract()]
        StatuseStatus GetPersonByLoginPassword(out MPPerson cPerson, string csLogin, string csPsw);
        /// <summary>
        /// Takes the same search-criteria-plus-total pattern as GetProducts, with an extra flag
        /// that is sent as is.
        /// </summary>
        [OperationContract()]
        StatuseStatus GetPersons(out int nTotal, out List<MPPerson> cPersons, MPSearchCriteriaPerson cSearchCriteria, bool bIgnoreAutoFilter);
        [OperationContract()]
        StatuseStatus GetPersonById(out MPPerson cPerson, int nId);
        [OperationContract()]
        StatuseStatus GetCrmConfiguration(out MPCrmConfiguration cCrmConfiguration, int nIdCompany);
        [OperationContract()]
        StatuseStatus GetMainConfig(out MPMainConfig cMainConfig);
        /// <summary>
        /// The criteria type declares PersonCode, so this call can filter the product rows by
        /// person code.
        /// </summary>
        [OperationContract()]
        StatuseStatus GetProductPersonRows(out int nTotal, out List<MPProductPersonRow> cRows, MPSearchCriteriaProductPersonRow cSearchCriteria);
    }
}
