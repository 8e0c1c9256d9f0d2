// Client of the licence service (LicService, address Resource1.m_csUrLicenseService), written
// from its callers: PelvidorSentinelKey.IsHardwareKeyActive and ACTKeyMng.ActivateLicense. No
// proxy of this service is in the repository; the calls are plain SOAP web-method calls.
using System.Web.Services;
using System.Web.Services.Protocols;
using LicUtility.LicService;

namespace LicUtility
{
    /// <summary>
    /// The binding namespace must match the service's, because the request and response element
    /// namespaces of every method below are built from it.
    /// </summary>
    [WebServiceBinding(Name = "LicServiceSoap", Namespace = "http://pelvidor_tempuri.org/")]
    public class LicRemoteService : SoapHttpClientProtocol
    {
        public LicRemoteService()
        {
            // Every new instance points at Resource1.m_csUrLicenseService, and a caller can change
            // Url afterwards.
            this.Url = Resource1.m_csUrLicenseService;
        }

        [SoapDocumentMethod("http://pelvidor_tempuri.org/IsHardwareKeyActive", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/")]
        public bool IsHardwareKeyActive(string csSerialeCliente, string csCodProdotto, string csIdHrdKey)
        {
            // Invoke sends the arguments under the method's name and returns the results in order:
            // the return value first, then each out parameter.
            object[] results = this.Invoke("IsHardwareKeyActive", new object[] { csSerialeCliente, csCodProdotto, csIdHrdKey });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://pelvidor_tempuri.org/ExistLicenseByCodCliente_CodProdAttiv", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/")]
        public int ExistLicenseByCodCliente_CodProdAttiv(string csCodCliente, string csCodProdAttiv, out string csMess)
        {
            object[] results = this.Invoke("ExistLicenseByCodCliente_CodProdAttiv", new object[] { csCodCliente, csCodProdAttiv });
            // results[0] is the status code and results[1] the message, the only out value.
            csMess = (string)results[1];
            return (int)results[0];
        }

        [SoapDocumentMethod("http://pelvidor_tempuri.org/GetLicenseByCodCliente_CodProdAttiv", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/")]
        public int GetLicenseByCodCliente_CodProdAttiv(string csCodCliente, string csCodProdAttiv, out LicenseObj cLicense, out string csMess)
        {
            object[] results = this.Invoke("GetLicenseByCodCliente_CodProdAttiv", new object[] { csCodCliente, csCodProdAttiv });
            // The out values follow the declared order: results[1] is the licence and results[2]
            // the message.
            cLicense = (LicenseObj)results[1];
            csMess = (string)results[2];
            return (int)results[0];
        }

        [SoapDocumentMethod("http://pelvidor_tempuri.org/UpdateLicenseToDb", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/")]
        public int UpdateLicenseToDb(LicenseObj cLicense, out string csMess)
        {
            // Only the licence is sent; the status and the message come back as the two results.
            object[] results = this.Invoke("UpdateLicenseToDb", new object[] { cLicense });
            csMess = (string)results[1];
            return (int)results[0];
        }
    }
}
