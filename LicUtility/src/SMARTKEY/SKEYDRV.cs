namespace SMARTKEY
{
 /// <summary>
 /// Definition of  commands which may be sent to the hardware key.
 /// </summary>
 /// 
 ///  LENGTHS
 ///  ERROR            : 1   number
 ///  READING_MODE     : 64  bytes
 ///  UPDATING_MODE    : 64  bytes
	/// CALCULATE_MODE   : 4   bytes
 ///  INET_UPDATING_MODE: 88  bytes
 ///  INET_RESPONSE    : 88  bytes

#if false // SK_COMMANDS and SK_ERRORS stand once, in SmartKey.cs
  public enum SK_COMMANDS 
  {
   /// <summary>
   /// Values start at 0 and rise by one in declaration order, so adding or reordering members
   /// shifts the numbers the driver sees.
   /// </summary>
   LOCATING_MODE=0  ,       // locates key connected to printer port
	                         // puts LPT port in EPP or ECP mode
                           
   SYSYTEM_MODE           , // field 'data' points to data
                            // which will be used by the key
                            // to calculate 4-bytes code

   READING_MODE           , // Reads the 64 bytes, pointed by 'data' field
                            // Before that the 'label' field is verified

   UPDATING_MODE          , // Writes the 64 bytes, pointed by 'data' field
                            // Before that the 'label' field is verified

   CALCULATE_MODE         , // Executes algorithm 'code_id'
                            // with arguments, pointed by 'data' field
                            // The result is 4 byte returned in 'data' field

   INET_UPDATING_MODE     , // Writes the 64 bytes, pointed by 'data' field
                            // In case of successfull operation
                            // 'data' field is filled with 24-bytes
                            // response to be sent to remote key

   INET_RESPONSE           
                            // 'data' field is filled with 24-bytes remote response
                            // from the authorization center

  };

 /// <summary>
 /// Error notification
 ///  0       OK
 ///  1       Key not found in search mode
 /// -1       Key not connected
 /// -2       Bad Label
 /// -3       Bad Password
 /// -7       Unexpected Command
 /// -8       Unconnected
 /// -9       Bad Local Code
 /// -10      Bad Remote Code
 /// </summary>
 public enum SK_ERRORS 
 {
  /// <summary>
  /// Members here count upward from 0 while the summary lists negative codes for most errors, so
  /// only OK is known to match the driver's value.
  /// </summary>
  OK                    =0    ,
  KEY_NOT_FOUND             ,   // Key not found in search mode
  KEY_NOT_CONNECTED         ,   // Key not connected
  BAD_LABEL                 ,   // Bad Label
  BAD_PASSWORD              ,   // Bad Password !
  UNEXPECTED_COMMAND        ,   // code_id unexpected command
  UNCONNECTED_MODULE        ,   // c_printer_port_bitcl 
  BAD_LOCAL_CODE            ,
  BAD_REMOTE_CODE
 };
#endif

 public class SKEYDRV
 {
  public SKEYDRV()
  {
  }

  /// <summary>
  /// Pack=1 with the SizeConst arrays fixes the byte layout the native driver expects; field order
  /// and array sizes must not change.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
  public struct SKEY_DATA
  {
   public short      lpt;         // LPT port number;
   public SK_COMMANDS command;    // one of commands mentioned before; 
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=16)]
   public byte[]     label;       // 16-byte label;
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=16)]
   public byte[]     password;    // 16-byte password;
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=64)]
   public byte[]     data;        // command argument, pointer to 64 byte memory area;

   /// <summary>
   /// Counts unsuccessful password trials, as reported back in the struct.
   /// </summary>
   public short      fail_counter;// number of unsuccessfull password trials;
  
   public SK_ERRORS  status;  // Some error notification

   /// <summary>
   /// 352 bytes hold the two 176-byte internal buffers.
   /// </summary>
   [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=352)]
   public byte[]     ext_data;    // used internaly, consists of two buffers, each of 176 bytes
                                    // command and status, each occupying 10 bytes, others are zero filled
  }   
 }

}
