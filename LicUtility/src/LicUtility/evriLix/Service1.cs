using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LicUtility.evriLix
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name = "ServiceSoap", Namespace = "http://pelvidor_tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private System.Threading.SendOrPostCallback GetClienteByCodExtOperationCompleted;

        private System.Threading.SendOrPostCallback GetClienteBySerialeOperationCompleted;

        private System.Threading.SendOrPostCallback GetClienteByIdOperationCompleted;

        private System.Threading.SendOrPostCallback GetClienteByLogin_PswOperationCompleted;

        private System.Threading.SendOrPostCallback SaveClienteOperationCompleted;
        private MyHeader myHeaderValueField;

        private System.Threading.SendOrPostCallback SaveClienteByCategoriaOperationCompleted;

        private System.Threading.SendOrPostCallback SaveNotaOperationCompleted;

        private System.Threading.SendOrPostCallback SaveOrdineByProductsOperationCompleted;

        private System.Threading.SendOrPostCallback GetProdottiByCodExtClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetDecurtatiProdottiByCodExtClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetProdottoByIdOperationCompleted;

        private System.Threading.SendOrPostCallback GetProdottiByCodAttivOperationCompleted;

        private System.Threading.SendOrPostCallback GetProdottiOperationCompleted;

        private System.Threading.SendOrPostCallback GetContattoByIdOperationCompleted;

        private System.Threading.SendOrPostCallback IsUtenteEnabledOperationCompleted;

        private System.Threading.SendOrPostCallback SearchClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetMessaggioByClienteDestinatarioOperationCompleted;

        private System.Threading.SendOrPostCallback GetMessaggioExtByClienteDestinatarioOperationCompleted;

        private System.Threading.SendOrPostCallback GetCntMessaggioByClienteDestinatarioOperationCompleted;

        private System.Threading.SendOrPostCallback GetCntMessaggioByUtenteDestinatarioOperationCompleted;

        private System.Threading.SendOrPostCallback GetMessaggioByIdOperationCompleted;

        private System.Threading.SendOrPostCallback DeleteMessaggioOperationCompleted;

        private System.Threading.SendOrPostCallback GetMessaggioByUtenteDestinatarioOperationCompleted;

        private System.Threading.SendOrPostCallback SaveMessaggioToClientiOperationCompleted;

        private System.Threading.SendOrPostCallback SaveMessaggioToUtentiOperationCompleted;

        private System.Threading.SendOrPostCallback SaveDocumentoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetDocumentiByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetDocumentoByIdOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateMessaggioOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpedizioneByIdClienteOperationCompleted;

        private System.Threading.SendOrPostCallback DeleteDocumentoClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetDatiGeneraliOperationCompleted;

        private System.Threading.SendOrPostCallback GetLinksProdottoByProdottoOperationCompleted;

        private System.Threading.SendOrPostCallback GetLinkDownloadOperationCompleted;

        private System.Threading.SendOrPostCallback GetClienteByEmailOperationCompleted;
        private System.Threading.SendOrPostCallback SaveProdottiToClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetMainConfigOperationCompleted;

        private System.Threading.SendOrPostCallback GetTitoliOperationCompleted;

        private System.Threading.SendOrPostCallback ValidatePermOperationCompleted;

        private System.Threading.SendOrPostCallback CreateSerialeOperationCompleted;

        private System.Threading.SendOrPostCallback GetContattiByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetAttivitaByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetOfferteByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetProgettiByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetAssistenzeByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetCategorieClienteByClienteOperationCompleted;

        private System.Threading.SendOrPostCallback ActivateProductClienteOperationCompleted;

        private System.Threading.SendOrPostCallback GetNazioneByIdOperationCompleted;

        private System.Threading.SendOrPostCallback GetNazioneByNameOperationCompleted;

        private System.Threading.SendOrPostCallback ExistNazioneByCodiceOperationCompleted;

        private System.Threading.SendOrPostCallback InsertNazioneIfNotExistOperationCompleted;

        private System.Threading.SendOrPostCallback GetProvinciaByProvOperationCompleted;

        private System.Threading.SendOrPostCallback ExistProvinciaByProvOperationCompleted;

        private System.Threading.SendOrPostCallback InsertProvinciaIfNotExistOperationCompleted;

        private System.Threading.SendOrPostCallback GetComuneByNameOperationCompleted;

        private System.Threading.SendOrPostCallback ExistComuneByNomeOperationCompleted;

        private System.Threading.SendOrPostCallback InsertComuneIfNotExistOperationCompleted;

        private System.Threading.SendOrPostCallback SaveSpedizioneOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpedizioneByIdOperationCompleted;

        private System.Threading.SendOrPostCallback GetNazioneByCodiceOperationCompleted;

        private System.Threading.SendOrPostCallback SaveClienteLoginPswOperationCompleted;

        private System.Threading.SendOrPostCallback GetProdottiFatturatiOperationCompleted;

        private System.Threading.SendOrPostCallback SaveEmailBlackListOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public Service()
        {
            this.Url = global::LicUtility.Properties.Settings.Default.LicUtility_evriLix_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public MyHeader MyHeaderValue
        {
            get
            {
                return this.myHeaderValueField;
            }
            set
            {
                this.myHeaderValueField = value;
            }
        }

        /// <remarks/>
        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetClienteByCodExtCompletedEventHandler GetClienteByCodExtCompleted;

        /// <remarks/>
        public event GetClienteBySerialeCompletedEventHandler GetClienteBySerialeCompleted;

        /// <remarks/>
        public event GetClienteByIdCompletedEventHandler GetClienteByIdCompleted;

        /// <remarks/>
        public event GetClienteByLogin_PswCompletedEventHandler GetClienteByLogin_PswCompleted;

        /// <remarks/>
        public event SaveClienteCompletedEventHandler SaveClienteCompleted;

        /// <remarks/>
        public event SaveClienteByCategoriaCompletedEventHandler SaveClienteByCategoriaCompleted;

        /// <remarks/>
        public event SaveNotaCompletedEventHandler SaveNotaCompleted;

        /// <remarks/>
        public event SaveOrdineByProductsCompletedEventHandler SaveOrdineByProductsCompleted;

        /// <remarks/>
        public event GetProdottiByCodExtClienteCompletedEventHandler GetProdottiByCodExtClienteCompleted;

        /// <remarks/>
        public event GetDecurtatiProdottiByCodExtClienteCompletedEventHandler GetDecurtatiProdottiByCodExtClienteCompleted;

        /// <remarks/>
        public event GetProdottoByIdCompletedEventHandler GetProdottoByIdCompleted;

        /// <remarks/>
        public event GetProdottiByCodAttivCompletedEventHandler GetProdottiByCodAttivCompleted;

        /// <remarks/>
        public event GetProdottiCompletedEventHandler GetProdottiCompleted;

        /// <remarks/>
        public event GetContattoByIdCompletedEventHandler GetContattoByIdCompleted;

        /// <remarks/>
        public event IsUtenteEnabledCompletedEventHandler IsUtenteEnabledCompleted;

        /// <remarks/>
        public event SearchClienteCompletedEventHandler SearchClienteCompleted;

        /// <remarks/>
        public event GetMessaggioByClienteDestinatarioCompletedEventHandler GetMessaggioByClienteDestinatarioCompleted;

        /// <remarks/>
        public event GetMessaggioExtByClienteDestinatarioCompletedEventHandler GetMessaggioExtByClienteDestinatarioCompleted;
    }
}
