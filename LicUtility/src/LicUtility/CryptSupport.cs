/*
 * Static string helpers: an MD5 digest rendered as hex text, and a Base64 encode/decode pair over
 * UTF-8 bytes. SimpleDecrypt(SimpleCrypt(s)) returns s, and no key is involved. Exceptions from
 * the framework calls are passed on to the caller.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace LicUtility
{
    public class CryptSupport
    {

        public CryptSupport(){ }

        /// <summary>
        /// Md5 Encoding
        /// </summary>
        /// <param name="csOriginalString">Encode Target string</param>
        /// <returns>Encoded string</returns>
        public static string EncodeStringAsMd5(string csOriginalString)
        {
            byte[] cbtOriginalString = null;
            byte[] cbtEncodedString = null;

            try
            {
                MD5CryptoServiceProvider md5CryptoService =
                    new MD5CryptoServiceProvider();

                // Encoding.Default depends on the runtime and system, so a string with non-ASCII
                // characters can hash differently on different platforms.
                cbtOriginalString = Encoding.Default.GetBytes(csOriginalString);
                cbtEncodedString = md5CryptoService.ComputeHash(cbtOriginalString);

                // BitConverter.ToString gives uppercase hex pairs separated by dashes, so the
                // 16-byte digest becomes a 47-character string such as 0A-1B-...
                return BitConverter.ToString(cbtEncodedString);

            }
            catch (Exception pException)
            {
                throw pException;
            }
            finally
            {
                if (cbtOriginalString != null) cbtOriginalString = null;
                if (cbtEncodedString != null) cbtEncodedString = null;
            }
        }

        /// <summary>
        /// Simple Base64 Encoding
        /// </summary>
        /// <param name="csValue">Encoding target</param>
        /// <returns>Base64 Encoded string</returns>
        public static string SimpleCrypt(string csValue)
        {
            try
            {
                // ASCIIEncoding.UTF8 is the inherited Encoding.UTF8, so non-ASCII characters are
                // kept as multi-byte UTF-8 sequences rather than reduced to ASCII.
                return Convert.ToBase64String(ASCIIEncoding.UTF8.GetBytes(csValue));
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// Simple Base64 Decode
        /// </summary>
        /// <param name="csValue">Decoded Target</param>
        /// <returns>Decoded string</returns>
        public static string SimpleDecrypt(string csValue)
        {
            try
            {
                // Input that is not valid Base64 makes FromBase64String throw FormatException,
                // which is passed on to the caller.
                byte[] cbtEncodedDataAsBytes = Convert.FromBase64String(csValue);
                return ASCIIEncoding.UTF8.GetString(cbtEncodedDataAsBytes);
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }
    }
}
