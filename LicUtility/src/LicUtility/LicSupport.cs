/*
 * Groups string constants shared by the licensing code: command codes, REST status codes, and the
 * table and column names of four database tables. Nothing here runs. Each value is a const, so the
 * C# compiler copies it into every assembly that uses it, and a changed value only takes effect
 * where the caller is rebuilt. The values are plain strings, so any comparison against them must
 * match the exact text.
 */
namespace LicUtility
{
    /// <summary>
    /// Has no members of its own besides the nested constant classes, so it holds no state and
    /// needs no instance.
    /// </summary>
    public class LicSupport
    {

        #region SysConst
        /// <summary>
        /// Classe che contiene in lista di tutti i comandi
        /// </summary>
        public class COMMAND
        {
            /// <summary>
            /// Command codes are four-digit strings in steps of 1000, from "1000" to "9000", each
            /// one distinct. A new command needs a value not already used here.
            /// </summary>
            public const string CMD_RICHIESTA_ATTIVAZIONE = "1000";
            public const string CMD_SAVE_CLIENTE_PRODOTTO = "2000";
            public const string CMD_CALC_LICENSE = "3000";
            public const string CMD_TRANS_LICENSE = "4000";
            public const string CMD_RICHIESTA_ATTIVAZIONE_OR_ACTIVATE_DEMO = "5000";
            public const string CMD_GET_CNT_ATTIVAZIONI = "6000";
            public const string CMD_ACTIVATE_FROM_MULTIPLE = "7000";
            public const string CMD_RICHESTA_ATTIV_HRD_KEY = "8000";

            /// <summary>
            /// A blank line sets this one apart, but it is an ordinary member like the others and
            /// holds the highest code in the list.
            /// </summary>
            public const string CMD_RICHESTA_ATTIV_DEMO = "9000";
        }

        /// <summary>
        /// Classe che definisce la codifica degli errori dei web services REST
        /// </summary>
        public class STATUS
        {
            /// <summary>
            /// Status codes follow the pattern "Status-" plus a number. SUCCESS is 0 and the errors
            /// run from 1 to 16 without gaps, so the next free code is "Status-17".
            /// </summary>
            public const string SUCCESS = "Status-0";
            public const string ERROR_NOT_EXIST_SERIAL_PRODOTTO = "Status-1";
            public const string ERROR_GET_LICENSE = "Status-2";
            public const string ERROR_PARAMETER = "Status-3";
            public const string ERROR_NO_AVAILABLE_LICENSES = "Status-4";
            public const string ERROR_CALC_LICENSE = "Status-5";
            public const string ERROR_SAVE_LICENSE = "Status-6";
            public const string ERROR_SAVE_LICENSE_ACTIVATION = "Status-7";
            public const string ERROR_EXIST_CLIENTE_PRODOTTO = "Status-8";
            public const string ERROR_GET_LICENSE_ACTIVATION = "Status-9";
            public const string ERROR_CALC_CRC = "Status-10";
            public const string ERROR_DELETE_LICENSE = "Status-11";
            public const string ERROR_DIFF_CRC = "Status-12";
            public const string ERROR_ACTIVATION_OUT_OF_DATE = "Status-13";
            public const string ERROR_EXIST_CLIENTE_SERIALE = "Status-14";
            public const string ERROR_NEGATIVE_NUMBER = "Status-15";
            public const string ERROR_EXIST_MAC_PRODOTTO = "Status-16";
        }

        #endregion

        #region TABLE DraraFen Utility
        /// <summary>
        /// Classe che definisce la codifica delle tabelle utilizzate dal servizio
        /// </summary>
        public class DefineTblLicense
        {
            /// <summary>
            /// TBL_NAME gives the table name. Every FLD_ constant except FLD_OID is the table name,
            /// an underscore and a column suffix, so renaming the table means changing each of
            /// these strings by hand.
            /// </summary>
            public const string TBL_NAME = "tblLicense";
            /// <summary>
            /// "OID" is the one column name without the table prefix, and the same value appears in
            /// all four table classes.
            /// </summary>
            public const string FLD_OID = "OID";
            public const string FLD_COD_CLIENTE = "tblLicense_csCodCliente";
            public const string FLD_COD_PROD_ATTIV = "tblLicense_csCodProdottoAttiv";
            public const string FLD_MAC = "tblLicense_csMAC";
            public const string FLD_COD_LICENZA = "tblLicense_csLicenza";
            public const string FLD_STATO = "tblLicense_nStato";
            public const string FLD_ENTRY = "tblLicense_cEntry";
            public const string FLD_LICENSE_TYPE = "tblLicense_nLicType";

            /// <summary>
            /// A blank line separates this group, but these are still columns of the same table as
            /// those above.
            /// </summary>
            public const string FLD_ACTIVATED = "tblLicense_bActivated";
            public const string FLD_COD_NAZIONE = "tblLicense_csCodNazione";
            public const string FLD_SERIALE = "tblLicense_csSeriale";
        }

        /// <summary>
        /// classe che definisce la codifica per la tabella degli utenti attivati dal Radar
        /// </summary>
        public class DefineTblUtenteProdAttiv
        {
            /// <summary>
            /// Same layout as DefineTblLicense: the table name, then prefixed column names, plus
            /// the shared unprefixed OID.
            /// </summary>
            public const string TBL_NAME = "tblUtenteProdAttiv";
            public const string FLD_OID = "OID";
            public const string FLD_COD_CLIENTE = "tblUtenteProdAttiv_csCodCliente";
            public const string FLD_NUM_ATTIVAZIONI = "tblUtenteProdAttiv_nNumAttivazioni";
            public const string FLD_CNT_ATTIVAZIONI = "tblUtenteProdAttiv_nCntAttivazioni";
            public const string FLD_COD_PRODOTTO_ATTIV = "tblUtenteProdAttiv_csCodProdottoAttiv";
            public const string FLD_SERIALE = "tblUtenteProdAttiv_csSeriale";
            public const string FLD_DATA_SCADENZA = "tblUtenteProdAttiv_nScadenza";
            public const string FLD_ENTRY = "tblUtenteProdAttiv_cEntry";
            public const string FLD_QRCODE = "tblUtenteProdAttiv_cQRCode";
            public const string FLD_IS_DEVICE = "tblUtenteProdAttiv_bIsDevice";

        }

        /// <summary>
        /// Classe che definisce la codifica della tabella di attivazione delle Hard Key della Pelvanor
        /// </summary>
        public class DefineTblHardwareKeyAttiv
        {
            /// <summary>
            /// Both this class and DefineTblHardwareKey define FLD_ID_HARD_KEY, FLD_COD_CLIENTE and
            /// FLD_ENTRY, but their strings differ by table prefix. A constant from one class must
            /// not be used for the other table.
            /// </summary>
            public const string TBL_NAME = "tblHardwareKeyAttiv";
            public const string FLD_OID = "OID";
            public const string FLD_COD_CLIENTE = "tblHardwareKeyAttiv_csCodCliente";
            public const string FLD_COD_PRODOTTO_ATTIV = "tblHardwareKeyAttiv_csCodProdottoAttiv";
            public const string FLD_SERIALE_CLIENTE = "tblHardwareKeyAttiv_csSerialeCliente";
            public const string FLD_PRODUCT_NAME = "tblHardwareKeyAttiv_csProductName";
            public const string FLD_ENTRY = "tblHardwareKeyAttiv_cEntry";
            public const string FLD_STATO = "tblHardwareKeyAttiv_nStato";
            public const string FLD_ID_HARD_KEY = "tblHardwareKeyAttiv_csIdHrdKey";
        }

        /// <summary>
        ///  classe che definisce la codifica per la tabella delle Hard Key Disponibili
        /// </summary>
        public class DefineTblHardwareKey
        {
            /// <summary>
            /// Unlike the activation table, this one uses FLD_COD_PRODOTTO rather than
            /// FLD_COD_PRODOTTO_ATTIV and adds a FLD_MAC column.
            /// </summary>
            public const string TBL_NAME = "tblHardwareKey";
            public const string FLD_OID = "OID";
            public const string FLD_COD_CLIENTE = "tblHardwareKey_csCodCliente";
            public const string FLD_COD_PRODOTTO = "tblHardwareKey_csCodProdotto";
            public const string FLD_ENTRY = "tblHardwareKey_cEntry";
            public const string FLD_ID_HARD_KEY = "tblHardwareKey_csIdHrdKey";
            public const string FLD_MAC = "tblHardwareKey_csMac";
        }

        
        #endregion
    }
}
