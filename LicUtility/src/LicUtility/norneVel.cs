using System;
using System.Security.Cryptography;
using LicUtility.evriLix;

namespace LicUtility
{
    /// <summary>
    /// Thin wrapper over the web service: each method clears its out values first, then forwards
    /// the call and passes through the service's result and message.
    /// </summary>
    public class norneVel
    {
        public norneVel() {}

        #region Prodotti

        /// <summary>
        /// Restituisce un vettore di istanze di Product.
        /// </summary>
        /// <returns>Vettore di istanze di Product.</returns>
        public bool GetProdotti(out ProductsObj cProducts, out string csMess)
        {
            csMess = string.Empty;
            cProducts = null;

            try
            {
                Service cWebSvc = new Service();
                // Every call builds a new proxy and sets its Url from Help.GetWebRef, so changing
                // the endpoint affects all methods.
                cWebSvc.Url = Help.GetWebRef();

                if (!cWebSvc.GetProdotti(out cProducts, out csMess)) return false;
            }
            catch (Exception e) { throw e; }

            return true;
        }

        /// <summary>
        /// Restituisce un prodotto da id
        /// </summary>
        /// <param name="nIdProd">Identificativo del prodotto cercato.</param>
        /// <param name="csMess">Messaggio.</param>
        /// <returns>true: Operazione eseguita con successo. false: In caso di fallimento, in csMess verra' inserito il messaggio di errore.</returns>
        public bool GetProdottoById(int nIdProd, out ProductObj cProduct, out string csMess)
        {
            cProduct = null;
            csMess = string.Empty;

            // An id of zero or below returns false without calling the service, leaving csMess
            // empty, so an empty message means invalid input.
            if (nIdProd <= 0) return false;

            try
            {
                Service cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();

                if (!cWebSvc.GetProdottoById(nIdProd, out cProduct, out csMess)) return false;
            }
            catch (Exception e) { throw e; }

            return true;
        }

        /// <summary>
        /// Restituisce una lista di prodotti.
        /// </summary>
        /// <param name="csCodAttivProd">Codice attivazione prodotto.</param>
        /// <param name="cProducts">Istanza della classe Products, contenente la lista dei Prodotti.</param>
        /// <param name="csMess">Messaggio.</param>
        /// <returns>true: Operazione eseguita con successo. false: In caso di fallimento, in csMess verra' inserito il messaggio di errore.</returns>
        public bool GetProdottiByCodAttiv(string csCodAttivProd, out ProductsObj cProducts, out string csMess)
        {
            cProducts = null;
            csMess = string.Empty;

            // A null or empty code returns false without calling the service, with csMess left
            // empty.
            if (string.IsNullOrEmpty(csCodAttivProd)) return false;

            try
            {
                Service cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();

                if (!cWebSvc.GetProdottiByCodAttiv(csCodAttivProd, out cProducts, out csMess)) return false;
            }
            catch (Exception e) { throw e; }
            return true;
        }

        #endregion Prodotti

        #region GetProdottiByCodExtCliente

        public bool GetProdottiByCodExtCliente(int nCodExtCliente, out ProductsClienteObj cProdotti, out string csMess)
        {
            cProdotti = null;
            csMess = string.Empty;

            // A code of zero or below returns false without calling the service.
            if (nCodExtCliente <= 0)
                return false;

            try
            {
                Service cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();

                // On a service failure this method throws with the service message appended, so it
                // only ever returns false for a code of zero or below.
                if (!cWebSvc.GetProdottiByCodExtCliente(nCodExtCliente, out cProdotti, out csMess))
                    throw new Exception(LicString.C_ERROR + csMess);
            }
            catch (Exception e) { throw e; }

            return true;
        }

        #endregion GetProdottiByCodExtCliente

        #region Clienti

        /// <summary>
        /// Restituisce un oggetto cliente dato il seriale della sua macchina.
        /// </summary>
        /// <param name="csSeriale">Seriale del cliente.</param>
        /// <returns>Oggetto cliente.</returns>
        public LicStatus.eStatus GetClienteBySeriale(string csSeriale, out ClienteObj cCliente, out string csMess)
        {
            cCliente = null;
            csMess = string.Empty;

            // No check on csSeriale: null or empty is passed to the service as it is.
            try
            {
                LicStatus.eStatus nStatus = LicStatus.eStatus.SUCCESS;

                Service cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();

                // The service returns an int that is cast directly to eStatus, so both sides must
                // keep the same numeric values.
                nStatus = (LicStatus.eStatus)cWebSvc.GetClienteBySeriale(csSeriale, out cCliente, out csMess);
                if (nStatus != LicStatus.eStatus.SUCCESS)
                    return nStatus;
            }
            catch (Exception e) { throw e; }

            return LicStatus.eStatus.SUCCESS;
        }

        /// <summary>
        /// Restituisce un oggetto cliente dato il codice esterno.
        /// </summary>
        /// <param name="csCodExt">Codice esterno del cliente.</param>
        /// <returns>Oggetto cliente.</returns>
        public LicStatus.eStatus GetClienteByCodExt(string csCodExt, out ClienteObj cCliente, out string csMess)
        {
            cCliente = null;
            csMess = string.Empty;

            try
            {
                Service cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();

                int nCodExt = 0;

                //  verifica il tipo di dati nella stringa e cerca di convertirla.
                if (!int.TryParse(csCodExt, out nCodExt)) return LicStatus.eStatus.INVALID_COD_CLIENTE;

                // A false result from the service maps to GENERIC_ERROR, so csMess is the only
                // detail the caller gets.
                if (!cWebSvc.GetClienteByCodExt(nCodExt, out cCliente, out csMess))
                    return LicStatus.eStatus.GENERIC_ERROR;
            }
            catch (Exception e) { throw e; }

            return LicStatus.eStatus.SUCCESS;
        }
        #endregion

        #region GetLinkDownload

        /// <summary>
        /// Restituisce il link per il download del file relativo ad un prodotto specified una data di scadenza.
        /// </summary>
        /// <param name="nIdProdotto">Id del prodotto.</param>
        /// <param name="cDataScadenza">Data di scadenza.</param>
        /// <param name="csLink">Link per il download del prodotto.</param>
        /// <param name="csMess">Messaggio.</param>
        /// <returns></returns>
        public LicStatus.eStatus GetLinkDownload(int nIdProdotto, DateTime cDataScadenza, out string csLink, out string csMess)
        {
            csLink = null;
            csMess = string.Empty;

            // An id of zero or below throws here instead of returning a status, unlike the other
            // lookups, so callers must catch as well as check the returned status.
            if (nIdProdotto <= 0) throw new Exception(LicString.C_ERROR + LicStatus.eStatus.INVALID_ID);

            Service cWebSvc = null;
            // cWebSvc is declared outside the try so the finally block can dispose it; it stays
            // null if the constructor throws, which the null check guards.
            try
            {
                LicStatus.eStatus nStatus = LicStatus.eStatus.SUCCESS;

                cWebSvc = new Service();
                cWebSvc.Url = Help.GetWebRef();
                // Only this call sets the service header before invoking; the other methods call
                // the service without it.
                ServiceAccessSupport.SetServiceHeaderLicense(cWebSvc);
                
                nStatus = (LicStatus.eStatus)cWebSvc.GetLinkDownload(nIdProdotto, cDataScadenza, out csLink, out csMess);
                if (nStatus != LicStatus.eStatus.SUCCESS) return nStatus;
            }
            catch (Exception e) { throw e; }
            finally
            {
                if (cWebSvc != null)
                    cWebSvc.Dispose();
            }

            return LicStatus.eStatus.SUCCESS;
        }
        #endregion GetLinkDownload
    }
}
