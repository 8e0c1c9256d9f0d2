using System;
using System.Security;
using System.Linq;
using System.IO;

namespace SMARTKEY
{
    //----------------------------------------------------------------------
    /// <summary>
    /// SmartKey errors
    /// </summary>
    public enum SK_ERRORS : Int16
    {
        ///<summary>Success</summary>
        ST_OK = 0,
        ///<summary>None key attached</summary>
        ST_NONE_KEY = -1,
        ///<summary>Syntax error</summary>
        ST_SYNT_ERR = -2,
        ///<summary>Label failed</summary>
        ST_LABEL_FAILED = -3,
        ///<summary>Password/data failed</summary>
        ST_PW_DATA_FAILED = -4,
        ///<summary>Execution error</summary>
        ST_EXEC_ERROR = -16,
        ///<summary>Hardware failure</summary>
        ST_HW_FAILURE = -20
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// SmartKey network errors
    /// </summary>
    public enum SK_NET_ERRORS : Int16
    {
        ///<summary>Success</summary>
        ST_OK = 0,
        ///<summary>None key attached</summary>
        ST_NONE_KEY = -1,
        ///<summary>Syntax error</summary>
        ST_SYNT_ERR = -2,
        ///<summary>Label failed</summary>
        ST_LABEL_FAILED = -3,
        /// <summary>Password/data failed</summary>
        ST_PW_DATA_FAILED = -4,
        ///<summary>Execution error</summary>
        ST_EXEC_ERROR = -16,
        /// <summary>Hardware failure</summary>
        ST_HW_FAILURE = -20,
        /// <summary>Network communication error</summary>
        ST_NET_ERROR = -5,
        /// <summary>Close error</summary>
        ST_CLOSE_ERROR = -6,
        /// <summary>Access error</summary>
        ST_ACCESS_ERROR = -7,
        ///<summary>User number error</summary>
        ST_USER_ERROR = -8,
        ///<summary>Network password/data failed</summary>
        /// <summary>Memory scrambling password/data failed or none memory scrambling key attached</summary>
        ST_NET_PWD_ERR = -9,
        /// <summary>Work station Network driver is not installed</summary>
        ST_TSR_NOT_INST = -10,
        /// <summary>Network is not initialized</summary>
        ST_INIT_ERROR = -11,
        /// <summary>Invalid path</summary>
        ST_PATH_ERR = -12,
        /// <summary>Driver is not installed</summary>
        ST_DRIVER_NOT_INST = -13,
        /// <summary>Too many keys are opened in the network</summary>
        ST_TOO_MANY_OPEN_KEY = -14,
        /// <summary>Shared object password is invalid</summary>
        ST_NET_PASS_INVALID = -15,
        /// <summary>File rblist.cfg is corrupted or doesn't exists (TCP/IP or ANP local)</summary>
        ST_NET_CONF_ERROR = -21,
        /// <summary>ANP network initialization error</summary>
        ST_NET_ANP_INIT_ERROR = -22,
        /// <summary>TCP/IP network initialization error</summary>
        ST_NET_TCPIP_INIT_ERROR = -23,
        /// <summary>Novell network initialization error</summary>
        ST_NET_NOVELL_INIT_ERROR = -24,
        /// <summary>Local network initialization error</summary>
        ST_NET_LOCAL_INIT_ERROR = -25,
        /// <summary>Opened key is not found in the network</summary>
        ST_NET_KEY_NOT_MAP = -26
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Network types
    /// </summary>
    public enum SK_NET_TYPES : Byte
    {
        /// <summary>Local network type is on</summary>
        NET_TYPE_LOCAL = 0,
        /// <summary>Novell network type is on</summary>
        NET_TYPE_IPX = 0x01,
        ///<summary>ANP network type is on</summary>
        NET_TYPE_ANP = 0x02,
        /// <summary>TCP/IP network type is on</summary>
        NET_TYPE_TCPIP = 0x03
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// SmartKey command operations
    /// </summary>
    public enum SK_COMMANDS : Int16
    {
        /// <summary>Scramble data in the given memory</summary>
        SCRAMBLING_MODE = (Int16)'s',
        /// <summary>Perform read operation</summary>
        READING_MODE = (Int16)'r',
        /// <summary>Perform write operation</summary>
        WRITING_MODE = (Int16)'w',
        /// <summary>Calculate control word to repair E(label) in memory areas</summary>
        FIXING_MODE = (Int16)'f',
        /// <summary>Find E(label) in memory</summary>
        LOCATING_MODE = (Int16)'l',
        /// <summary>Compare equal blocks of scrambled data</summary>
        COMPARING_MODE = (Int16)'c',
        /// <summary>Compute 32-bit number from encrypted 64-bit data</summary>
        PROGRAMMING_MODE = (Int16)'p',
        /// <summary>Read key model</summary>
        MODEL_READING_MODE = (Int16)'m',
        /// <summary>Encrypt 64-bit data</summary>
        ENCRYPTING_MODE = (Int16)'e',
        /// <summary>Read 4-byte memory block</summary>
        BLOCK_READING_MODE = (Int16)0x7262,
        /// <summary>Write 4-byte memory block</summary>
        BLOCK_WRITING_MODE = (Int16)0x7762, 
        /// <summary>Read 12-bit key serial number</summary>
        SERIAL_NUMBER_READING_MODE = (Int16)'n',
        /// <summary>Read the "FIX" byte of a key</summary>
        FIX_READING_MODE = (Int16)'x',
        /// <summary>Read extended key model</summary>
        EXT_MODEL_READING_MODE = (Int16)'h',
        /// <summary>Read fail counter</summary>
        FAIL_COUNTER_READING_MODE = (Int16)'a',
        /// <summary>Deactivate C operation mode</summary>
        DEACTIVATE_ACCESS_MODE = 0x6464,
        /// <summary>Activate C operation mode</summary>
        ACTIVATE_ACCESS_MODE = (Int16)0x6164,
        /// <summary>User counter mode</summary>
        ANTIHACKER_MODE = (Int16)'t',
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Network Command Codes
    /// </summary>
    public enum SK_NET_COMMANDS : Int16
    {
        /// <summary>Open a key</summary>
        NET_KEY_OPEN =          (Int16)'O',
        /// <summary>Work with a key</summary>
        NET_KEY_ACCESS =        (Int16)'A',
        /// <summary>Close a key before terminating the application</summary>
        NET_KEY_CLOSE =         (Int16)'C',
        /// <summary>User number of the application in the network</summary>
        USER_NUMBER_MODE =      (Int16)'U'
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Key models
    /// </summary>
    public enum SK_MODELS : Byte
    {
        /// <summary>None key</summary>
        SKEY_NONE =         (Byte)'0',
        /// <summary>SmartKey model FX</summary>
        SKEY_FX =           (Byte)'1',
        /// <summary>SmartKey model PR</summary>
        SKEY_PR =           (Byte)'2',
        /// <summary>SmartKey model EP</summary>
        SKEY_EP =           (Byte)'3',
        /// <summary>SmartKey-NET model for 5 users</summary>
        SKEY_NET_5 =        (Byte)'4',
        /// <summary>SmartKey-NET model for 10 users</summary>
        SKEY_NET_10 =       (Byte)'5',
        /// <summary>SmartKey-NET model for 25 users</summary>
        SKEY_NET_25 =       (Byte)'6',
        /// <summary>SmartKey-NET model for 50 users</summary>
        SKEY_NET_50 =       (Byte)'7',
        /// <summary>SmartKey NET model for unlimited users</summary>
        SKEY_NET_NL =       (Byte)'8',
        /// <summary>SmartKey SP model for 25 users</summary>
        SKEY_SP =           (Byte)'9',
        /// <summary>SmartKey NET model without memory</summary>
        SKEY_NET =          (Byte)'A',
        /// <summary>SmartKey SC model</summary>
        SKEY_SB =           (Byte)'B',
        /// <summary>SmartKey Win/SB model</summary>
        SKEY_WI =           (Byte)'C'
    }
	//--------------------------------------------------------------------
	/// <summary>
	/// SmartKey constants
	/// </summary>
    public enum SK_CONSTANTS : Int32
    {
        /// <summary>Label length</summary>
        LABEL_LENGTH = 16,
        /// <summary>Password length</summary>
        PASSWORD_LENGTH = 16,
        /// <summary>Standard Data Length</summary>
        DATA_LENGTH = 64,
        /// <summary>Extended Data Length for SK_COMMANDS.BLOCK_READING_MODE and SK_COMMANDS.BLOCK_WRITING_MODE</summary>
        EXTENDED_DATA_LENGTH = 352,
        /// <summary>Scramble Length</summary>
        SCRAMBLE_LENGTH = 8
    }	
}
