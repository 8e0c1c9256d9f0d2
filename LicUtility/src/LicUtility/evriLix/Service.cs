namespace LicUtility.evriLix {
    /// <remarks/>
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event GetCntMessaggioByClienteDestinatarioCompletedEventHandler GetCntMessaggioByClienteDestinatarioCompleted;

        /// <remarks/>
        public event GetCntMessaggioByUtenteDestinatarioCompletedEventHandler GetCntMessaggioByUtenteDestinatarioCompleted;

        /// <remarks/>
        public event GetMessaggioByIdCompletedEventHandler GetMessaggioByIdCompleted;

        /// <remarks/>
        public event DeleteMessaggioCompletedEventHandler DeleteMessaggioCompleted;

        /// <remarks/>
        public event GetMessaggioByUtenteDestinatarioCompletedEventHandler GetMessaggioByUtenteDestinatarioCompleted;

        /// <remarks/>
        public event SaveMessaggioToClientiCompletedEventHandler SaveMessaggioToClientiCompleted;

        /// <remarks/>
        public event SaveMessaggioToUtentiCompletedEventHandler SaveMessaggioToUtentiCompleted;

        /// <remarks/>
        public event SaveDocumentoClienteCompletedEventHandler SaveDocumentoClienteCompleted;

        /// <remarks/>
        public event GetDocumentiByClienteCompletedEventHandler GetDocumentiByClienteCompleted;

        /// <remarks/>
        public event GetDocumentoByIdCompletedEventHandler GetDocumentoByIdCompleted;

        /// <remarks/>
        public event UpdateMessaggioCompletedEventHandler UpdateMessaggioCompleted;

        /// <remarks/>
        public event GetSpedizioneByIdClienteCompletedEventHandler GetSpedizioneByIdClienteCompleted;

        /// <remarks/>
        public event DeleteDocumentoClienteCompletedEventHandler DeleteDocumentoClienteCompleted;

        /// <remarks/>
        public event GetDatiGeneraliCompletedEventHandler GetDatiGeneraliCompleted;

        /// <remarks/>
        public event GetLinksProdottoByProdottoCompletedEventHandler GetLinksProdottoByProdottoCompleted;

        /// <remarks/>
        public event GetLinkDownloadCompletedEventHandler GetLinkDownloadCompleted;

        /// <remarks/>
        public event GetClienteByEmailCompletedEventHandler GetClienteByEmailCompleted;

        /// <remarks/>
        public event SaveProdottiToClienteCompletedEventHandler SaveProdottiToClienteCompleted;

        /// <remarks/>
        public event GetMainConfigCompletedEventHandler GetMainConfigCompleted;

        /// <remarks/>
        public event GetTitoliCompletedEventHandler GetTitoliCompleted;

        /// <remarks/>
        public event ValidatePermCompletedEventHandler ValidatePermCompleted;

        /// <remarks/>
        public event CreateSerialeCompletedEventHandler CreateSerialeCompleted;

        /// <remarks/>
        public event GetContattiByClienteCompletedEventHandler GetContattiByClienteCompleted;

        /// <remarks/>
        public event GetAttivitaByClienteCompletedEventHandler GetAttivitaByClienteCompleted;

        /// <remarks/>
        public event GetOfferteByClienteCompletedEventHandler GetOfferteByClienteCompleted;

        /// <remarks/>
        public event GetProgettiByClienteCompletedEventHandler GetProgettiByClienteCompleted;

        /// <remarks/>
        public event GetAssistenzeByClienteCompletedEventHandler GetAssistenzeByClienteCompleted;
    }
}
