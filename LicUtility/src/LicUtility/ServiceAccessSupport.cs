/*
 * Attaches credentials to a license service object. SetServiceHeaderLicense rejects a null
 * service, then builds a MyHeader from the login and password constants in MyDefine. Each of these
 * is AES-encrypted with MyDefine.CRYPT_KEY through a fresh XCryptEngine, and the header is stored
 * in the service's MyHeaderValue.
 */
using System;
using LicUtility.LicService;
using LicUtility.evriLix;
using XCrypt;

namespace LicUtility
{
    public class ServiceAccessSupport
    {
        /// <summary>
        /// Restituisce la Login del servizio
        /// </summary>
        /// <returns></returns>
        private static string GetServiceLogin()
        {
            try
            {
                // A new engine is created on each call and set to AES before encrypting, so no
                // engine state is shared between calls.
                XCryptEngine cEngine = new XCryptEngine();
                cEngine.Algorithm = XCryptEngine.AlgorithmType.AES;
                return cEngine.Encrypt(MyDefine.SERVICE_LOGIN, MyDefine.CRYPT_KEY);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Restituisce la password del servizio
        /// </summary>
        /// <returns></returns>
        private static string GetServicePassword()
        {
            try
            {
                XCryptEngine cEngine = new XCryptEngine();
                cEngine.Algorithm = XCryptEngine.AlgorithmType.AES;
                return cEngine.Encrypt(MyDefine.SERVICE_PSW, MyDefine.CRYPT_KEY);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Setta l'header con login e password sul servizio passato
        /// </summary>
        /// <param name="cService"></param>
        public static void SetServiceHeaderLicense(Service cService)
        {
            // A null service fails at once with a message naming the OBJ_REQUIRED status, before
            // any encryption runs.
            if (cService == null)
            {
                throw new Exception("Custom Error: " + LicUtility.LicService.eStatus.OBJ_REQUIRED.ToString());
            }
            try
            {

                MyHeader header = new MyHeader();
                header.CsUserName = GetServiceLogin();
                header.CsPassword = GetServicePassword();
                // Assigning MyHeaderValue replaces any header already on this service object, and
                // both values are encrypted again on every call.
                cService.MyHeaderValue = header;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




    }
}
