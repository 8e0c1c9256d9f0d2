// Stand-in for the XCrypt library (XCryptEngine), which no registry serves. Only what LicUtility
// calls: the Algorithm property and Encrypt(text, key), done with the framework's AES. The key
// text is hashed to a 256-bit key, a random IV leads the output, and the result is Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace XCrypt
{
    public class XCryptEngine
    {
        public enum AlgorithmType { AES }

        public AlgorithmType Algorithm { get; set; } = AlgorithmType.AES;

        public string Encrypt(string csText, string csKey)
        {
            using (Aes cAes = Aes.Create())
            using (SHA256 cSha = SHA256.Create())
            {
                cAes.Key = cSha.ComputeHash(Encoding.UTF8.GetBytes(csKey ?? string.Empty));
                cAes.GenerateIV();
                using (MemoryStream cOut = new MemoryStream())
                {
                    cOut.Write(cAes.IV, 0, cAes.IV.Length);
                    using (CryptoStream cCrypt = new CryptoStream(cOut, cAes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] aText = Encoding.UTF8.GetBytes(csText ?? string.Empty);
                        cCrypt.Write(aText, 0, aText.Length);
                    }
                    return Convert.ToBase64String(cOut.ToArray());
                }
            }
        }
    }
}
