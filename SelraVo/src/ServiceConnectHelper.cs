/*
 * Opens WCF client channels over basic HTTP with maximum message quotas and ten-minute timeouts,
 * optionally through an authenticated web proxy, and attaches an OblaLix credential header to the
 * current operation context. The nation-id overload of ConnectService builds that header from
 * login, password and nation id and delegates to the header overload, which creates the channel,
 * enters an OperationContextScope on it and then adds the header. The header is added after the
 * scope is created because it goes into OperationContext.Current. Callers release the returned
 * channel and scope with Disconnect, or can register scopes per managed thread id and later
 * dispose them all for that thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Xml.Serialization;

namespace SelraVo
{
    public class ServiceConnectHelper
    {
        #region GESTIONE CONNESSIONE PROXY WCF
        /// <summary>
        /// Maps a managed thread id to the scopes registered on that thread; static, so it is
        /// shared by every caller in the process.
        /// </summary>
        private static Dictionary<int, List<OperationContextScope>> contextScopeDictionary = new Dictionary<int, List<OperationContextScope>>();
        /// <summary>
        /// Created on the first proxied connection and reused afterwards, so later calls with a
        /// different proxy address or credentials still go through the first proxy.
        /// </summary>
        private static WebProxy m_cWebProxy = null;

        /// <summary>
        /// Connette a Servizio
        /// </summary>
        /// <param name="cService">Proxy instance</param>
        /// <param name="cScope">OperationContextScope instance</param>
        public static void ConnectService<Y>(int nIdNation, string csServiceUrl, bool bUseProxy, string csProxyIp, string csProxyLogin, string csProxyPsw, string csServiceEndPoint, string csServiceLogin, string csServicePassword, out Y cService, out OperationContextScope cScope) where Y : class
        {
            // C# requires out parameters to be assigned before the method returns.
            cService = null;
            cScope = null;

            try
            {
                // crea header contenente utente/psw
                OblaLix cSoapHeader = new OblaLix();
                // ClientId and LoggedUserId keep their defaults, an empty string and null.
                cSoapHeader.IdNation = nIdNation;
                cSoapHeader.Login = csServiceLogin;
                cSoapHeader.Psw = csServicePassword;

                ConnectService(csServiceUrl, csServiceEndPoint, bUseProxy, csProxyIp, csProxyLogin, csProxyPsw, cSoapHeader, out cService, out cScope);
            }
            catch (System.Exception err)
            {
                throw err;
            }

            return;
        }

        /// <summary>
        /// Connette a Servizio 
        /// </summary>
        /// <param name="cChannel">Proxy instance</param>
        /// <param name="cScope">OperationContextScope instance</param>
        public static void ConnectService<Y>(string csServiceUrl, string csServiceEndPoint, bool bUseProxy, string csProxyIp, string csProxyLogin, string csProxyPsw, OblaLix cSoapHeader, out Y cChannel, out OperationContextScope cScope) where Y : class
        {
            cChannel = null;
            cScope = null;

            // A null header is rejected before any binding or channel is built.
            if (cSoapHeader == null) throw new Exception("Custom Error: Object required");

            try
            {
                // wcf connection
                BasicHttpBinding cBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                cBinding.Name = csServiceEndPoint;
                // 2147483647 is Int32.MaxValue; size and buffer limits are raised to the maximum
                // so large replies are not rejected by the default 65536-byte quota, and
                // MaxBufferSize matches MaxReceivedMessageSize as buffered transfer requires.
                cBinding.MaxReceivedMessageSize = 2147483647;
                cBinding.MaxBufferSize = Int32.MaxValue;
                cBinding.MaxBufferPoolSize = 2147483647;
                cBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                cBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                cBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                cBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                cBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                cBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                // TimeSpan(0, 10, 0) is 0 hours, 10 minutes, 0 seconds, used for all four
                // timeouts.
                cBinding.OpenTimeout = new TimeSpan(0, 10, 0);
                cBinding.CloseTimeout = new TimeSpan(0, 10, 0);
                cBinding.SendTimeout = new TimeSpan(0, 10, 0);
                cBinding.ReceiveTimeout = new TimeSpan(0, 10, 0);

                // se necessita credenziali proxy per uscire verso internet
                if (bUseProxy)
                {
                    // The proxy is set up only once per process: the second WebProxy argument
                    // makes local addresses bypass it, DefaultWebProxy makes it apply to other
                    // WebRequest users too, and turning off Expect100Continue for this URL's
                    // service point sends request bodies without waiting for a 100-Continue reply.
                    if (m_cWebProxy == null)
                    {
                        m_cWebProxy = new WebProxy(csProxyIp, true);
                        m_cWebProxy.Credentials = new NetworkCredential(csProxyLogin, csProxyPsw);
                        System.Net.WebRequest.DefaultWebProxy = m_cWebProxy;
                        System.Net.ServicePointManager.FindServicePoint(new Uri(csServiceUrl), m_cWebProxy).Expect100Continue = false;
                    }
                }

                // apre canale verso WCF
                cChannel = ChannelFactory<Y>.CreateChannel(cBinding, new EndpointAddress(new System.Uri(csServiceUrl)));
                // imposta contesto credenziali connessione
                cScope = new OperationContextScope(cChannel as IContextChannel);

                // imposta utente/password in Soap Header
                SetSoapHeader(cSoapHeader);
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Disposes every scope registered for the current thread, last to first, because
        /// OperationContextScope instances must be disposed in reverse order of creation, then
        /// drops that thread's entry.
        /// </summary>
        public static void DisposeContextScopeByThread()
        {
            try
            {
                int nIdThread = System.Threading.Thread.CurrentThread.ManagedThreadId;

                if (contextScopeDictionary.Count > 0)
                {
                    var tmp = contextScopeDictionary.Where(foo => foo.Key == nIdThread);
                    int i = tmp.Count();

                    // variabile di supporto per rimuovere thread da dictionary completati
                    List<int> idThreadToRemove = new List<int>();

                    foreach (KeyValuePair<int, List<OperationContextScope>> item in tmp)
                    {
                        for (i = item.Value.Count - 1; i >= 0; i--)
                        {
                            if (item.Value[i] != null)
                            {
                                item.Value[i].Dispose();
                                item.Value[i] = null;
                            }
                        }

                        // Removal is deferred to the loop below because tmp lazily enumerates the
                        // dictionary, and changing it during enumeration would throw.
                        idThreadToRemove.Add(item.Key);
                    }

                    foreach (var s in idThreadToRemove)
                    {
                        contextScopeDictionary.Remove(s);
                    }
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }

        public static void AddContextScopeByThread(OperationContextScope cScope)
        {
            int nIdThread = System.Threading.Thread.CurrentThread.ManagedThreadId;

            List<OperationContextScope> contextScopeListTmp = null;
            // When no key matches, FirstOrDefault returns a default pair whose Value is null,
            // which is how the branch below detects a new thread.
            KeyValuePair<int, List<OperationContextScope>> item = contextScopeDictionary.FirstOrDefault(foo => foo.Key == nIdThread);

            // se già presente nel dictionary, aggionro il valore
            if (item.Value != null)
            {
                contextScopeListTmp = item.Value;
                contextScopeListTmp.Add(cScope);
            }
            else
            {
                // se non presente in dictinary lo aggiungo
                contextScopeListTmp = new List<OperationContextScope>();
                contextScopeListTmp.Add(cScope);

                contextScopeDictionary.Add(nIdThread, contextScopeListTmp);
            }
        }

        /// <summary>
        /// Must be called inside an OperationContextScope so OperationContext.Current is set; the
        /// header is added only if no "Login" header in "MAP_NS" exists yet, so a second call in
        /// the same scope keeps the first credentials.
        /// </summary>
        public static void SetSoapHeader(OblaLix cSoapHeader)
        {
            // aggiunge SoapHeader
            if (OperationContext.Current.OutgoingMessageHeaders.FindHeader("Login", "MAP_NS") < 0)
            {
                System.ServiceModel.Channels.MessageHeader cMsgHeader = System.ServiceModel.Channels.MessageHeader.CreateHeader("Login", "MAP_NS", cSoapHeader);
                OperationContext.Current.OutgoingMessageHeaders.Add(cMsgHeader);
            }
        }
        #endregion GESTIONE CONNESSIONE PROXY WCF

        /// <summary>
        /// Disconnette da Servizio
        /// </summary>
        /// <param name="cService">Proxy instance</param>
        public static void Disconnect(ICommunicationObject cService, OperationContextScope cScope)
        {
            // A null service throws at once; otherwise the scope is disposed before the channel is
            // closed.
            if (cService == null) throw new Exception("Custom Error: Object required");

            try
            {
                // chiude eventuale connessione
                if (cScope != null)
                {
                    cScope.Dispose();
                    cScope = null;
                }

                if (cService != null)
                {
                    cService.Close();
                    // Setting the parameters to null only changes the local copies; the caller's
                    // variables still hold the disposed scope and closed channel.
                    cService = null;
                }
            }
            catch (System.Exception err)
            {
                // A faulted channel cannot be closed normally, so it is aborted to release its
                // resources before the exception is rethrown.
                if (cService != null && cService.State == CommunicationState.Faulted)
                {
                    cService.Abort();
                }

                throw err;
            }

            return;
        }
    }
}
