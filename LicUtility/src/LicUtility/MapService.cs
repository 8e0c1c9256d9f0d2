using LicUtility.PelvaRia;
using SelraVo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace LicUtility
{
    /// <summary>
    /// Classe che contiene i servizi relativi al database di DraraFen
    /// </summary>
    public class MapService
    {

        /// <summary>
        /// Property che rappresenta l'indirizzo del servizio
        /// </summary>
        public static string ServiceUrl = Resource1.m_csUrlMapService;

        /// <summary>
        /// These static settings are read on every connection, so a change applies to every later
        /// call in the process.
        /// </summary>
        public static bool UseProxy = false;
        public static string ProxyIp = "";
        public static string ProxyUsername = "";
        public static string ProxyPsw = "";

        /// <summary>
        /// Semicolon-separated product ids that GetDecurtatiProdottiByCodExtCliente removes from a
        /// customer's product list. Every entry must parse as an Int32, or GetProductsDaDecurtare
        /// throws.
        /// </summary>
        public const string IDS_PROD_DA_DECURTARE = "254;255;42;47;86;90;91;94;98;114;128;133;136;138;155;156;179;218;225;250;251;302;303;306;334;362;363;505;516;517;650;740;741;742;590;591;615;206;304";//HARDCODED ID PRODOTTI RENRERIA//COVID 304

        /// <summary>
        /// The nation id is passed to ServiceConnectHelper each time a connection is opened.
        /// </summary>
        public const int NATION_ID = 2; //ITALIA

        /// <summary>
        /// The company id is used to filter product searches and to load the CRM configuration.
        /// </summary>
        public const int COMPANY_ID = 1; // USATO NELLE QUERY

        /// <summary>
        /// Metodo che effettua la connessione al server di RenreRia
        /// </summary>
        /// <param name="cScope">l'elemento OperationContextScope che permette di disconnettersi</param>
        public static PelvaRia.IPelvaRia ConnectService(out OperationContextScope cScope)
        {
            // Opens a client and an OperationContextScope. The caller must hand both to
            // ServiceConnectHelper.Disconnect once it is finished.
            try
            {
                // cScope is an out parameter, so it must be assigned before any path can leave the
                // method.
                cScope = null;

                bool bUseProxy = UseProxy;
                string csProxyIp = ProxyIp;
                string csProxyLogin = ProxyUsername;
                string csProxyPsw = ProxyPsw;
                string csConfigServiceEndPointName = "MPXpoEndPoint";
                string csConfigServiceLogin = "<encrypted-service-login>";
                string csConfigServicePsw = "<encrypted-service-password>";

                PelvaRia.IPelvaRia cPelvaRia = null;

                // The endpoint name has to match one configured for the client; the login and
                // password are passed through as they are.
                ServiceConnectHelper.ConnectService<PelvaRia.IPelvaRia>(NATION_ID,
                    ServiceUrl,
                    bUseProxy,
                    csProxyIp,
                    csProxyLogin,
                    csProxyPsw,
                    csConfigServiceEndPointName,
                    csConfigServiceLogin,
                    csConfigServicePsw,
                    out cPelvaRia,
                    out cScope);

                return cPelvaRia;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Restituisce il prodotto di MAP per codice di attivazione
        /// </summary>
        /// <param name="csCodAttivazione">codice di attivazione dei hwdkey (da notare che per prodotti che non sono hwdkey si ha un solo riga)</param>
        /// <returns></returns>
        public static PelvaRia.MPProduct GetProductByCodAttivazione(string csCodAttivazione)
        {
            // Each public method opens its own connection and always disconnects in finally, even
            // when the call fails.
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                MPSearchCriteriaProduct critProducts = new MPSearchCriteriaProduct();

                critProducts.ActivationCode = csCodAttivazione;
                critProducts.IdCompany = COMPANY_ID;

                cPelvaRia = ConnectService(out scope);
                List<MPProduct> lProducts = null;

                int nItems = 0;

                // Any status other than SUCCESS, including a search that finds nothing, is turned
                // into an exception.
                nStatus = cPelvaRia.GetProducts(out nItems, out lProducts, critProducts);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error: " + nStatus.ToString());
                }
                else
                {
                    // An empty result returns null instead of throwing, so callers must check for
                    // null.
                    if (lProducts.Count == 0)
                        return null; //does not throw exception

                    // When several rows share an activation code, the one with the lowest Oid is
                    // returned. For example, with Oids 12 and 7, the row with Oid 7 comes back.
                    return lProducts.OrderBy(foo => foo.Oid).ElementAt(0);

                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce l'elenco dei prodotti relativi ai codici di attivazione
        /// </summary>
        /// <param name="cCodAttivazioni">IEnumerable dei codici di attivazione relativi</param>
        /// <returns>null se non trova nessun prodotto</returns>
        public static List<MPProduct> GetProductsByCodAttivazioni(IEnumerable<string> cCodAttivazioni)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                MPSearchCriteriaProduct critProducts = new MPSearchCriteriaProduct();
                // Each code adds an OR clause on ActivationCode. An empty input leaves no OR
                // clauses, and only the company filter applies.
                critProducts.OrFields = new List<ExtensionSearchField>();

                foreach (string csItem in cCodAttivazioni)
                {
                    critProducts.OrFields.Add(
                        new ExtensionSearchField() { Field = "ActivationCode", Operator = PelvaRia.XpoUtilityeOperator.Equal, ValueToSearch = csItem });
                }

                critProducts.IdCompany = COMPANY_ID;

                cPelvaRia = ConnectService(out scope);
                List<MPProduct> lProducts = null;

                int nItems = 0;

                nStatus = cPelvaRia.GetProducts(out nItems, out lProducts, critProducts);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error: " + nStatus.ToString());
                }
                else
                {
                    if (lProducts.Count == 0)
                        return null; //does not throw exception

                    // Grouping keeps one product per activation code, namely the first in the
                    // order the service returned them. This differs from
                    // GetProductByCodAttivazione, which takes the lowest Oid.
                    IEnumerable<IGrouping<string, MPProduct>> lGroup = lProducts.GroupBy(foo => foo.ActivationCode);

                    List<MPProduct> lOut = new List<MPProduct>();

                    foreach (IGrouping<string, MPProduct> cIGroup in lGroup)
                    {
                        // A group is never empty, so the null check only skips a group whose first
                        // item is null.
                        if (cIGroup.ElementAt(0) != null)
                            lOut.Add(cIGroup.ElementAt(0)); //add first element
                    }

                    return lOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce la URL relativa al link di download
        /// </summary>
        /// <param name="nIdProduct">id del prodotto</param>
        /// <param name="cEndDate">data di scdenza della security access key generata</param>
        /// <returns></returns>
        public static string GetLinkDownload(int nIdProduct, DateTime cEndDate)
        {

            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                string csUrlDownload = string.Empty;

                // The download URL is built with cEndDate as the expiry date of the generated
                // access key.
                nStatus = cPelvaRia.GetLinkDownload(out csUrlDownload, nIdProduct, cEndDate);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error: " + nStatus.ToString());
                }
                else
                {
                    return csUrlDownload;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce l'url di download dei prodotti
        /// </summary>
        /// <param name="cProductDownloadLinks">collezione degli hwdkey di robotexport</param>
        /// <param name="cEndDate">data di scdenza della security access key generata</param>
        /// <returns></returns>
        public static string GetLinkDownload(IEnumerable<PelvaRia.MPProductDownloadLink> cProductDownloadLinks, DateTime cEndDate)
        {

            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                string csUrlDownload = string.Empty;

                // The links are materialised into a List because the service contract takes a
                // list.
                nStatus = cPelvaRia.GetLinkDownload1(out csUrlDownload, cProductDownloadLinks.ToList(), cEndDate);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error: " + nStatus.ToString());
                }
                else
                {
                    return csUrlDownload;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce la lista dei link attivi
        /// </summary>
        /// <returns></returns>
        public static List<PelvaRia.MPProductDownloadLink> GetProductDownloadLink()
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                MPSearchCriteriaProductDownloadLink cMPSearchCriteriaProductDownloadLink = new MPSearchCriteriaProductDownloadLink();

                int nItems = 0;
                List<PelvaRia.MPProductDownloadLink> lOut = null;

                // An empty search criteria object asks the service for every download link.
                nStatus = cPelvaRia.GetProductDownloadLinks(out nItems, out lOut, cMPSearchCriteriaProductDownloadLink);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error: " + nStatus.ToString());
                }
                else
                {
                    return lOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce il cliente con il codice seriale passato (null se non trova nessun cliente)
        /// </summary>
        /// <param name="csSerial">seriale del prodotto</param>
        /// <returns></returns>
        public static MPPerson GetClienteBySeriale(string csSerial)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                MPPerson cOut = null;

                nStatus = cPelvaRia.GetPersonBySerialCode(out cOut, csSerial);

                // NO_ITEM_FIND is not an error here. cOut is returned as the service left it,
                // which is null when no customer matches.
                switch (nStatus)
                {
                    case StatuseStatus.SUCCESS:
                    case StatuseStatus.NO_ITEM_FIND:
                        return cOut;
                    default:
                        throw new Exception("Custom Error:" + nStatus.ToString());
                }

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce il cliente per la pwd e la login passata
        /// </summary>
        /// <param name="csLogin">la login dell'utente</param>
        /// <param name="csPassword">password non cifrata</param>
        /// <returns>null se non trova nessuno</returns>
        public static MPPerson GetClienteByLogin(string csLogin, string csPassword)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                MPPerson cOut = null;

                // The password is sent unencrypted, exactly as the caller passed it.
                nStatus = cPelvaRia.GetPersonByLoginPassword(out cOut, csLogin, csPassword);

                switch (nStatus)
                {
                    case StatuseStatus.SUCCESS:
                    case StatuseStatus.NO_ITEM_FIND:
                        return cOut;
                    default:
                        throw new Exception("Custom Error:" + nStatus.ToString());
                }

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce il cliente relativo al codice passato
        /// </summary>
        /// <param name="nCode">codice del cliente</param>
        /// <returns></returns>
        public static MPPerson GetClienteByCode(int nCode)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                /* costruzione del criterio di ricerca */
                MPSearchCriteriaPerson cMPSearchCriteriaPerson = new MPSearchCriteriaPerson();
                cMPSearchCriteriaPerson.Code = nCode;

                int nItems = 0;
                List<MPPerson> lOut = null;

                // The fourth argument is passed as true; its meaning is set by the service
                // contract.
                nStatus = cPelvaRia.GetPersons(out nItems, out lOut, cMPSearchCriteriaPerson, true);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    // Zero matches return null. More than one match throws, because a customer
                    // code must match exactly one customer.
                    if (lOut.Count == 0)
                        return null;

                    if (lOut.Count > 1)
                        throw new Exception("Custom Error: Only one Customer for Code");

                    return lOut[0];
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce il cliente relativo all Id passato
        /// </summary>
        /// <param name="nId">Id del cliente</param>
        /// <returns></returns>
        public static MPPerson GetClienteById(int nId)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                MPPerson cOut = null;

                // Unlike the lookups by serial and by login, NO_ITEM_FIND throws here.
                nStatus = cPelvaRia.GetPersonById(out cOut, nId);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    return cOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        ///  Recupera i dati della configurazione delle email
        /// </summary>
        /// <returns></returns>
        public static PelvaRia.MPCrmConfiguration GetCrmConfig()
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                PelvaRia.MPCrmConfiguration cOut = null;

                nStatus = cPelvaRia.GetCrmConfiguration(out cOut, COMPANY_ID);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    return cOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Recupera la configurazione principale del web service (Configurazione della ditta renreria/clienti, struttura del database e regione)
        /// </summary>
        /// <returns></returns>
        public static MPMainConfig GetMainConfig()
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {

                cPelvaRia = LicUtility.MapService.ConnectService(out scope);
                MPMainConfig cOut = null;

                nStatus = cPelvaRia.GetMainConfig(out cOut);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    return cOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }

        }

        /// <summary>
        /// Restituisce tutti i prodotti relativi al codice cliente passato
        /// </summary>
        /// <param name="nCodExtCliente">codice del cliente</param>
        /// <returns></returns>
        public static List<PelvaRia.MPProductPersonRow> GetProductsByCodeCliente(int nCodExtCliente)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                PelvaRia.MPSearchCriteriaProductPersonRow cMPSearchCriteriaPPR = new MPSearchCriteriaProductPersonRow();
                cMPSearchCriteriaPPR.PersonCode = nCodExtCliente;

                int nItems = 0;

                List<PelvaRia.MPProductPersonRow> lOut = null;

                nStatus = cPelvaRia.GetProductPersonRows(out nItems, out lOut, cMPSearchCriteriaPPR);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    return lOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }
        }

        /// <summary>
        /// Restituisce tutti i prodotti da non scalare relativi ai codici passati
        /// </summary>
        /// <param name="csIdProducts"></param>
        /// <returns></returns>
        public static List<PelvaRia.MPProduct> GetProductsDaDecurtare(string csIdProducts)
        {
            PelvaRia.StatuseStatus nStatus = PelvaRia.StatuseStatus.SUCCESS;
            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                List<int> lIds = new List<int>();

                // A trailing or doubled semicolon produces an empty item, and Convert.ToInt32
                // throws a FormatException on it.
                foreach (string item in csIdProducts.Split(';'))
                {
                    lIds.Add(Convert.ToInt32(item));
                }

                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                PelvaRia.MPSearchCriteriaProduct cc = new MPSearchCriteriaProduct();
                // The search filters by product Oid only, without the company filter.
                cc.Oids = lIds;

                int nItems = 0;

                List<PelvaRia.MPProduct> lOut = null;

                nStatus = cPelvaRia.GetProducts(out nItems, out lOut, cc);

                if (nStatus != StatuseStatus.SUCCESS)
                {
                    throw new Exception("Custom Error:" + nStatus.ToString());
                }
                else
                {
                    return lOut;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }
        }

        /// <summary>
        /// Restituisce tutti i prodotti da non far scalare al cliente, esclude dalla lista  tutti quei prodotti dal quale il cliente non deve scalare la licenza
        /// </summary>
        /// <param name="nCodExtCliente">codice del cliente</param>
        /// <returns></returns>
        public static List<PelvaRia.MPProductPersonRow> GetDecurtatiProdottiByCodExtCliente(int nCodExtCliente)
        {
            /* controlla il codice del cliente */
            if (nCodExtCliente <= 0)
            {
                // Codes of zero or below are rejected before any service call is made.
                throw new Exception("Custom Error: Invalid Customer Code");
            }

            List<PelvaRia.MPProductPersonRow> lOut = null;

            PelvaRia.IPelvaRia cPelvaRia = null;
            OperationContextScope scope = null;

            try
            {
                /* restituisce tutti i prodotti totali del cliente */
                lOut = GetProductsByCodeCliente(nCodExtCliente);

                cPelvaRia = LicUtility.MapService.ConnectService(out scope);

                /* ottiene la lista dei prodotti da eliminare relativi al codice di MAP */
                List<PelvaRia.MPProduct> lIdProd = GetProductsDaDecurtare(LicUtility.MapService.IDS_PROD_DA_DECURTARE);

                // Each product's Oid is matched against the ProductId of the customer's rows, and
                // every matching row is removed.
                foreach (PelvaRia.MPProduct cProdDec in lIdProd)
                {
                    // If the service returned a null list, this line throws a
                    // NullReferenceException.
                    lOut.RemoveAll(item => item.ProductId == cProdDec.Oid);
                }

                return lOut;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The only thing that we can do with a faulted Web Service is to abort it.
                ServiceConnectHelper.Disconnect(cPelvaRia as ICommunicationObject, scope);
            }
        }
    }
}
