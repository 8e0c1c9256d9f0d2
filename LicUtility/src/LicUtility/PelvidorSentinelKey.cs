/*
 * Reads the identifier of an attached hardware key through two native SentinelKey.dll exports, and
 * asks the remote licence service whether that key is active for a customer serial and product
 * code.
 */
using System;
using System.Runtime.InteropServices;

namespace LicUtility
{
    public class PelvidorSentinelKey
    {
        [DllImport("SentinelKey.dll")]
        public static extern Int32 ExistKey();

        [DllImport("SentinelKey.dll")]
        public static extern Int32 GetKeyId(out IntPtr pstr);

        public static bool RetrieveIdHrdKey(out String csIdKey, out String csMess)
        {
            csIdKey = String.Empty;
            csMess = String.Empty;

            try
            {
                // verifica l'esistenza della chiave
                if (ExistKey() != 0)
                {
                    csMess = "Nessuna chiave hardware trovata";
                    return false;
                }

                // se la chiave esiste ne ottiene l'ID
                IntPtr bufferPointer = IntPtr.Zero;
                // Unlike ExistKey, which signals a present key with 0, GetKeyId signals success
                // with a nonzero result.
                if (GetKeyId(out bufferPointer) == 0)
                {
                    csMess = "Impossibile recuperare l'id della chiave";
                    return false;
                }

                // Copies the native ANSI string at the returned pointer into a managed string.
                csIdKey = Marshal.PtrToStringAnsi(bufferPointer);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        public static bool IsHardwareKeyActive(String csSerialeCliente, String csCodProdotto, String csIdHrdKey)
        {
            try
            {
                // attivazione della chiave hardware chiamando il web service remoto
                LicRemoteService CSrvc = new LicRemoteService();
                // The answer comes straight from the service, and any exception from the call is
                // rethrown to the caller.
                return CSrvc.IsHardwareKeyActive(csSerialeCliente, csCodProdotto, csIdHrdKey);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
