/*
 * Declares the status codes, commands, sizes and model codes of a hardware protection key, the
 * packed structs passed by reference to its native driver, and the P/Invoke entry point smartlink.
 * A caller fills a KEY_NET, sets net_command (and command for an access), calls smartlink, and
 * reads status and data back from the same struct. EutronModule.ChechKey runs its open, read-mode
 * access and close sequence this way. Field order, enum widths and array sizes form the binary
 * layout the native side reads, so none of them can change without breaking the calls.
 */
using System;
using System.Runtime.InteropServices;

namespace ActivationkeyCode.SMARTKEY
{

    ///<summary>
    ///Enum Errori protezione hardware
    ///</summary>
    public enum SK_ERRORS : short
    {
        ST_OK = 0,                   
        ST_NONE_KEY = -1,
        ST_SYNT_ERR = -2,
        ST_LABEL_FAILED = -3,
        ST_PW_DATA_FAILED = -4,  
        ST_EXEC_ERROR       = -16, 
        ST_HW_FAILURE       = -20
    }
	
    /// <summary>
    /// Network status values. The local codes 0 to -4, -16 and -20 repeat SK_ERRORS, and the rest
    /// report network, driver and open-key failures. The enum is short because the status field of
    /// KEY_NET is two bytes.
    /// </summary>
    public enum SK_NET_ERRORS :short
    {        
        ST_OK =0,                   
        ST_NONE_KEY = -1,
        ST_SYNT_ERR= -2,
        ST_LABEL_FAILED= -3,
        ST_PW_DATA_FAILED = -4,  
        ST_EXEC_ERROR       = -16, 
        ST_HW_FAILURE       = -20,
        ST_NET_ERROR        = -5,  
        ST_CLOSE_ERROR      = -6,  
        ST_ACCESS_ERROR     = -7,   
        ST_USER_ERROR       = -8,   
        ST_NET_PWD_ERR      = -9,   
        ST_TSR_NOT_INST     = -10,  
        ST_INIT_ERROR       = -11, 
        ST_PATH_ERR         = -12,   
        ST_DRIVER_NOT_INST  = -13,
        ST_TOO_MANY_OPEN_KEY= -14,
        ST_NET_PASS_INVALID = -15,
        ST_NET_CONF_ERROR   =-21,
        ST_NET_ANP_INIT_ERROR=-22,
        ST_NET_TCPIP_INIT_ERROR=-23,
        ST_NET_NOVELL_INIT_ERROR=-24,
        ST_NET_LOCAL_INIT_ERROR=-25,
        ST_NET_KEY_NOT_MAP=-26
    }

    ///<summary>
    ///Enum Costanti dimensionali
    ///</summary>

    public enum SK_CONSTANTS
    {
        /// <summary>
        /// These lengths are the SizeConst values of the ByValArray fields, so they fix the struct
        /// sizes. Managed arrays must be allocated to the same lengths, as ChechKey does.
        /// </summary>
        LABEL_LENGTH        = 16, 
        PASSWORD_LENGTH     = 16,
        DATA_LENGTH         = 64, 
        EXTENDED_DATA_LENGTH= 352, 
        SCRAMBLE_LENGTH     = 8
    }

    ///<summary>
    ///Enum tipi di protezione
    ///</summary>
    public enum SK_MODELS : byte
    {        
        /// <summary>
        /// Model codes are ASCII character values, so SKEY_NONE is 48 and SKEY_NET is 65.
        /// </summary>
        SKEY_NONE   = (byte)'0', 
        SKEY_FX     = (byte)'1',  
        SKEY_PR     = (byte)'2', 
        SKEY_EP     = (byte)'3',
        SKEY_NET_5  = (byte)'4',
        SKEY_NET_10 = (byte)'5',
        SKEY_NET_25 = (byte)'6',
        SKEY_NET_50 = (byte)'7',
        SKEY_NET_NL = (byte)'8',
        SKEY_SP     = (byte)'9',
        SKEY_NET    = (byte)'A',
        SKEY_SB     = (byte)'B', 
        SKEY_WI     = (byte)'C'
    }


    public class SKEYDRV
    {	
        ///<summary>
        ///DATA_READ,DATA_WRITE *, BLOCK_READ,BLOCK_WRITE  *
        ///data (struttura passata come ref)
        ///</summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct SKEY_DATA
        {
            /// <summary>
            /// Pack=1 removes all padding: 2 + 2 + 16 + 16 + 64 + 2 + 2 + 352 = 456 bytes.
            /// SK_COMMANDS and SK_ERRORS are short-based, so each takes two bytes here.
            /// </summary>
            public Int16 lpt;

            public SK_COMMANDS command;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.LABEL_LENGTH)]   //Valore predefinito
            public byte[] label;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.PASSWORD_LENGTH)]        //Valore predefinito
            public byte[] password;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.DATA_LENGTH)]            //Bytes programmabili (>=DATA_LENGHT)
            public byte[] data;

            public Int16 fail_counter;

            public SK_ERRORS status;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.EXTENDED_DATA_LENGTH)]   //Bytes programmabili (>=EXTENDED_DATA_LENGHT)
            public byte[] ext_data;
        }
    }


    ///<summary>
    ///SK_NET_COMMANDS
    ///</summary>
    public enum SK_NET_COMMANDS : short
    {
        /// <summary>
        /// Network commands are character codes placed in net_command. ChechKey sends open, one
        /// access and then close.
        /// </summary>
        NET_KEY_OPEN = (short)'O',	         
        NET_KEY_ACCESS = (short)'A',         
        NET_KEY_CLOSE = (short)'C',         
        USER_NUMBER_MODE = (short)'U'       
    }

    ///<summary>
    /// Enum comandi gestione protezione hardware SKEY
    ///</summary>
    public enum SK_COMMANDS : short
    {
        SCRAMBLING_MODE   = (short)'s',
        READING_MODE      = (short)'r',     
        WRITING_MODE      = (short)'w',        
        FIXING_MODE       = (short)'f',          
        LOCATING_MODE     = (short)'l',        
        COMPARING_MODE    = (short)'c',       
        PROGRAMMING_MODE  = (short)'p',      
        MODEL_READING_MODE= (short)'m',     
        ENCRYPTING_MODE   = (short)'e',     
        /// <summary>
        /// These values and the two access-mode entries below are plain numbers instead of
        /// character literals, and every value must fit in a short.
        /// </summary>
        BLOCK_READING_MODE= (short)29282,  
        BLOCK_WRITING_MODE= (short)30562, 
        SERIAL_NUMBER_READING_MODE= (short)'n',
        FIX_READING_MODE  = (short)'x',
        EXT_MODEL_READING_MODE= (short)'h',
        FAIL_COUNTER_READING_MODE=(short)'a',
        DEACTIVATE_ACCESS_MODE=(short)25700,
        ACTIVATE_ACCESS_MODE= (short)24932,
        ANTIHACKER_MODE=(short)'t'
    }
   
    public enum SK_NET_TYPES :byte
    {
        NET_TYPE_LOCAL  =0,
        NET_TYPE_IPX    =1,
        NET_TYPE_ANP    =2,
        NET_TYPE_TCPIP  =3
    }



    public class SKEYLINK
    {
        /// <summary>
        /// Binds to the AnKeylink export with stdcall. The struct is marshaled both ways by ref, so
        /// results come back in status and the data arrays.
        /// </summary>
        [DllImport("ankeylink.dll", EntryPoint = "AnKeylink", CallingConvention = CallingConvention.StdCall)]        
        public static extern Int16 smartlink (ref KEY_NET key);
 

        /// <summary>
        /// Packed layout: 2 + 4 + 2 + 2 + 16 + 16 + 64 + 2 + 2 + 352 = 462 bytes. That is 6 bytes
        /// more than SKEY_DATA, from net_command and net_password.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct KEY_NET
        {
	        public SK_NET_COMMANDS      net_command     ; //NET_KEY_OPEN ,NET_KEY_ACCESS , NET_KEY_CLOSE , USER_NUMBER
	        public Int32                net_password    ;
	        public Int16                lpt             ; 
            /* porta o indirizzo della key, NB //0x0378	1, //parallela LPT1,//0x0278	non previsto
                2, //parallela LPT2,//0x03BC	non previsto
                3 //parallela LPT3*/

            public SK_COMMANDS          command         ; // READING_MODEnum,WRITING_MODE     ,FIXING_MODE      ,LOCATING_MODE    ,COMPARING_MODE   ,PROGRAMMING_MODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.LABEL_LENGTH)]   //indirizzo dove ci sta stringa del label
            public byte[]               label           ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.PASSWORD_LENGTH)]        //indirizzo dove ci sta stringa
            public byte[]               password        ;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.DATA_LENGTH)]           //Bytes programmabili (512-1024Bit == 64-128Byte)
            public byte[]               data;

            public Int16                fail_counter    ;

            public SK_NET_ERRORS        status          ;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst=(int)SK_CONSTANTS.EXTENDED_DATA_LENGTH)]   //Bytes programmabili (3712 Bit= 352Byte)
            public byte[]               ext_data        ;

        }
    }
}
