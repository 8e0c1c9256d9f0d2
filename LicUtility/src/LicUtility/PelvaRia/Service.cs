namespace LicUtility.PelvaRia
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// StatuseStatus
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Status.eStatus", Namespace = "http://schemas.datacontract.org/2004/07/Utility")]
    public enum StatuseStatus
    {
        [EnumMember]
        SUCCESS,
        [EnumMember]
        INVALID_INPUT,
        [EnumMember]
        ERROR,
        [EnumMember]
        ERROR_DB_CONNECTION,
        [EnumMember]
        OBJ_REQUIRED,
        [EnumMember]
        NO_ITEM_FIND,
        [EnumMember]
        XPO_SESSION_REQUIRED,
        [EnumMember]
        INVALID_ID,
        [EnumMember]
        INVALID_IP,
        [EnumMember]
        INVALID_DB_NAME,
        [EnumMember]
        FILE_NOT_FOUND,
        [EnumMember]
        KEY_EXIST,
        [EnumMember]
        ACCESS_DENIED,
        [EnumMember]
        CANCELED,
        [EnumMember]
        INVALID_LOGIN,
        [EnumMember]
        INVALID_COUNT,
        [EnumMember]
        EMPTY_ENVIRONMENT,
        [EnumMember]
        ERROR_SERIALIZE,
        [EnumMember]
        ERROR_LOAD_VIEW,
        [EnumMember]
        RELATION_REQUIRED,
        [EnumMember]
        INITIALIZE_LOGGER,
        [EnumMember]
        ITEMS_REQUIRED,
        [EnumMember]
        INVALID_PARAMETER,
        [EnumMember]
        FAILED,
        [EnumMember]
        INVALID_HANDLE,
        [EnumMember]
        CONTEXT_ERROR,
        [EnumMember]
        INVALID_NUMBER,
        [EnumMember]
        INVALID_CAST,
        [EnumMember]
        ELIMINATION_NOT_ALLOWED,
        [EnumMember]
        KEY_NOT_EXIST,
        [EnumMember]
        OPERATION_NOT_ALLOWED,
        [EnumMember]
        CHECK_RELATION,
        [EnumMember]
        TYPE_NOT_IMPLEMENTED,
        [EnumMember]
        INVALID_HEADER,
        [EnumMember]
        COMMAND_NOT_FOUND,
        [EnumMember]
        NOT_IMPLEMENTED,
        [EnumMember]
        INVALID_ASSOCIATION,
        [EnumMember]
        ALREADY_INITIALIZED,
        [EnumMember]
        INVALID_GUID,
        [EnumMember]
        GUID_REQUIRED,
        [EnumMember]
        NO_CONNECTION,
        [EnumMember]
        PERMISSION_DENIED,
        [EnumMember]
        DUPLICATE_SERIAL_CODE,
        [EnumMember]
        DATABASE_UPDATED,
        [EnumMember]
        CHECK_SERIES_RELATION,
        [EnumMember]
        AVAILABLE,
        [EnumMember]
        UNAVAILABLE,
        [EnumMember]
        EXPIRED,
        [EnumMember]
        UPDATED,
        [EnumMember]
        OUTDATED,
        [EnumMember]
        PRINTER_ERROR,
        [EnumMember]
        ACCOUNT_NOT_CONFIRMED,

        // Names the Norrimex licence managers and dialogs use; not part of the service contract.
        OK = SUCCESS,
        Success = SUCCESS,
        Error = ERROR,
        attivo = SUCCESS,
        prova = FAILED,
    }

    /// <summary>
    /// XpoUtilityeOperator
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "XpoUtility.eOperator", Namespace = "http://schemas.datacontract.org/2004/07/DBUtility.XpoSupport")]
    public enum XpoUtilityeOperator
    {
        [EnumMember]
        Like,
        [EnumMember]
        Equal,
        [EnumMember]
        GreaterOrEqual,
        [EnumMember]
        LessOrEqual,
        [EnumMember]
        Greater,
        [EnumMember]
        Less,
        [EnumMember]
        NotEqual,
        [EnumMember]
        EqualOnlyDate
    }
}
