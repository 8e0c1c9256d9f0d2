// Stand-in of the three remote services of the licence layer, listening on 127.0.0.1 only:
// the PelvaRia customer service (WCF BasicHttpBinding, namespace http://tempuri.org/), the
// evriLix web service and the licence service (ASMX, namespace http://pelvidor_tempuri.org/).
// It refuses every query: PelvaRia answers NO_ITEM_FIND with empty out values, evriLix and the
// licence service answer false or GENERIC_ERROR. It keeps the operations it was asked, in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenceServices
{
    public class LicenceServer : IDisposable
    {
        public const int DefaultPort = 8731;

        private const string XSI = "http://www.w3.org/2001/XMLSchema-instance";

        // Out values of the PelvaRia operations, in the order of the contract.
        private static readonly Dictionary<string, string[]> PelvaRiaOuts = new Dictionary<string, string[]>
        {
            { "GetProducts", new[] { "nTotal", "cProducts" } },
            { "GetLinkDownload", new[] { "csLink" } },
            { "GetLinkDownload1", new[] { "csLink" } },
            { "GetProductDownloadLinks", new[] { "nTotal", "cProductDownloadLinks" } },
            { "GetPersonBySerialCode", new[] { "cPerson" } },
            { "GetPersonByLoginPassword", new[] { "cPerson" } },
            { "GetPersons", new[] { "nTotal", "cPersons" } },
            { "GetPersonById", new[] { "cPerson" } },
            { "GetCrmConfiguration", new[] { "cCrmConfiguration" } },
            { "GetMainConfig", new[] { "cMainConfig" } },
            { "GetProductPersonRows", new[] { "nTotal", "cRows" } },
        };

        // Web methods of evriLix and of the licence service that return a status, not a bool.
        private static readonly Dictionary<string, string> StatusResults = new Dictionary<string, string>
        {
            { "GetClienteBySeriale", "GENERIC_ERROR" },
            { "GetLinkDownload", "GENERIC_ERROR" },
            { "ExistLicenseByCodCliente_CodProdAttiv", "3" },
            { "GetLicenseByCodCliente_CodProdAttiv", "3" },
            { "UpdateLicenseToDb", "3" },
        };

        private readonly HttpListener m_cListener = new HttpListener();
        private readonly Thread m_cThread;

        public List<string> Operations { get; } = new List<string>();

        public LicenceServer(int nPort = DefaultPort)
        {
            m_cListener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
            m_cListener.Start();
            m_cThread = new Thread(Serve) { IsBackground = true };
            m_cThread.Start();
        }

        private void Serve()
        {
            while (m_cListener.IsListening)
            {
                HttpListenerContext cContext;
                try { cContext = m_cListener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(cContext); }
                catch (Exception) { cContext.Response.Abort(); }
            }
        }

        private void Answer(HttpListenerContext cContext)
        {
            // The request body is read and dropped, so the arguments of a call never change the
            // answer here; only the SOAPAction header picks it.
            using (StreamReader cReader = new StreamReader(cContext.Request.InputStream)) cReader.ReadToEnd();
            string csAction = (cContext.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            int nSlash = csAction.LastIndexOf('/');
            string csOp = csAction.Substring(nSlash + 1);
            lock (Operations) Operations.Add(csOp);

            string csBody;
            if (csAction.StartsWith("http://tempuri.org/") && PelvaRiaOuts.ContainsKey(csOp))
            {
                StringBuilder cSb = new StringBuilder();
                cSb.Append("<" + csOp + "Result>NO_ITEM_FIND</" + csOp + "Result>");
                foreach (string csOut in PelvaRiaOuts[csOp])
                {
                    cSb.Append(csOut == "nTotal" ? "<nTotal>0</nTotal>" : "<" + csOut + " i:nil=\"true\"/>");
                }
                csBody = "<" + csOp + "Response xmlns=\"http://tempuri.org/\" xmlns:i=\"" + XSI + "\">" + cSb + "</" + csOp + "Response>";
            }
            else
            {
                string csNs = nSlash > 0 ? csAction.Substring(0, nSlash + 1) : "http://pelvidor_tempuri.org/";
                string csResult;
                // An action found in neither table still gets a Result of false here, where an
                // ASMX or WCF service answers a SOAP fault for an action it does not recognise.
                if (!StatusResults.TryGetValue(csOp, out csResult)) csResult = "false";
                csBody = "<" + csOp + "Response xmlns=\"" + csNs + "\"><" + csOp + "Result>" + csResult + "</" + csOp + "Result></" + csOp + "Response>";
            }
            byte[] aOut = Encoding.UTF8.GetBytes(
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + csBody + "</s:Body></s:Envelope>");
            cContext.Response.StatusCode = 200;
            cContext.Response.ContentType = "text/xml; charset=utf-8";
            cContext.Response.ContentLength64 = aOut.Length;
            cContext.Response.OutputStream.Write(aOut, 0, aOut.Length);
            cContext.Response.OutputStream.Close();
        }

        public void Dispose()
        {
            m_cListener.Close();
        }
    }
}
