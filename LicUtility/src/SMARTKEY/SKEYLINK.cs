using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SMARTKEY
{
 /// <summary>
 /// Definition of  commands which may be sent to the hardware key.
 /// </summary>
 
 /// LENGTHS
 ///  ERROR            : 1   number
 ///  READING_MODE     : 64  bytes
 ///  UPDATING_MODE    : 64  bytes
	/// CALCULATE_MODE   : 4   bytes
 ///  INET_UPDATING_MODE: 88  bytes
 ///  INET_RESPONSE    : 88  bytes
 
#if false // SK_NET_COMMANDS and SK_NET_ERRORS stand once, in SmartKey.cs
 public enum SK_NET_COMMANDS 
 {
  /// <summary>
  /// A session opened with NET_KEY_OPEN is later ended with NET_KEY_CLOSE; commands in between use
  /// NET_KEY_ACCESS together with the command field.
  /// </summary>
  NET_KEY_OPEN =0   ,     // locates remote key by label and password 
   NET_KEY_CLOSE      ,     // closes previously opened key
   NET_KEY_ACCESS           // executes one of the command of smart card mode 

 };

 public enum SK_NET_ERRORS
 {
  OK         =0,     // Operation sucessfull
   NET_UNABLE    ,     // Unable to connect NET
   NET_INITED    ,     // NET initialized twice
   NET_UNINITED  ,     // Uninitialized NET access attempt on session start
   NET_REOPEN    ,     // try to open a session opened before
   NET_HANDLE    ,     // Incorrect smart card handle passed
   NET_LAST      ,    // Last net error
   
   NET_NOKEY     ,    // Error internaly signalized by the driver
   NET_BADLABEL  ,
   NET_BADPASS   ,
   NET_UNEXPECTED,    // Unexpected smart card command (internal driver error)
   NET_PACK      ,
   NET_PORT      ,
   NET_CLOSED    ,    // Attempt to access closed port
   NET_WARNING   ,
   NET_BAD_SERVER,    // Unknown license server alias
   NET_UNKNOWN        // Unknown License Server error (BRAZIL NET)

 };
#endif



public class SKEYLINK 
{
  public SKEYLINK()
  {
  }  
  
  /// <summary>
  /// This layout is passed by reference to the native AnKeylink entry point, so field order, types
  /// and the array SizeConst values must stay as declared.
  /// </summary>
  [StructLayout(LayoutKind.Sequential,Pack=1)]
   public struct KEY_NET 
  {
   public SK_NET_COMMANDS net_command;   // Command
   public Int32           net_password;  // License server password  

   public short           lpt;           // LPT port number;
   public SK_COMMANDS     command;       // one of commands mentioned before; 
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=16)]
   public byte[]          label;         // 16-byte alias;
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=16)]
   public byte[]          password;      // 16-byte password;
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=64)]
   public byte[]          data;          // command argument, pointer to 64 byte memory area;
   public short           fail_counter;  // Number of unsuccessfull password trials;
  
   /// <summary>
   /// Callers compare this field against zero to detect success after each call.
   /// </summary>
   public SK_NET_ERRORS   status;      // Some error notification
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=352)]
   public byte[]          ext_data;    // used internaly, consists of two buffers, each of 176 bytes
                                       // command and status, each occupying 10 bytes, others are zero filled
  }   

  /// <summary>
  /// The return value is ignored by the shown callers, which read status in the struct instead.
  /// </summary>
  [DllImport("ankeylink.dll",EntryPoint="AnKeylink",CallingConvention=CallingConvention.StdCall)]
  static extern public  short smartlink(ref KEY_NET key);
 }

}
