namespace LicUtility.evriLix {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://pelvidor_tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event GetCntMessaggioByClienteDestinatarioCompletedEventHandler GetCntMessaggioByClienteDestinatarioCompleted {
            add { dt += value; }
            remove { dt -= value; }
        }

        /// <remarks/>
        public event GetCntMessaggioByUtenteDestinatarioCompletedEventHandler GetCntMessaggioByUtenteDestinatarioCompleted {
            add { du += value; }
            remove { du -= value; }
        }

        /// <remarks/>
        public event GetMessaggioByIdCompletedEventHandler GetMessaggioByIdCompleted {
            add { dv += value; }
            remove { dv -= value; }
        }

        /// <remarks/>
        public event DeleteMessaggioCompletedEventHandler DeleteMessaggioCompleted {
            add { dw += value; }
            remove { dw -= value; }
        }

        /// <remarks/>
        public event GetMessaggioByUtenteDestinatarioCompletedEventHandler GetMessaggioByUtenteDestinatarioCompleted {
            add { dx += value; }
            remove { dx -= value; }
        }

        /// <remarks/>
        public event SaveMessaggioToClientiCompletedEventHandler SaveMessaggioToClientiCompleted {
            add { dy += value; }
            remove { dy -= value; }
        }

        /// <remarks/>
        public event SaveMessaggioToUtentiCompletedEventHandler SaveMessaggioToUtentiCompleted {
            add { dz += value; }
            remove { dz -= value; }
        }

        /// <remarks/>
        public event SaveDocumentoClienteCompletedEventHandler SaveDocumentoClienteCompleted {
            add { ea += value; }
            remove { ea -= value; }
        }

        /// <remarks/>
        public event GetDocumentiByClienteCompletedEventHandler GetDocumentiByClienteCompleted {
            add { eb += value; }
            remove { eb -= value; }
        }

        /// <remarks/>
        public event GetDocumentoByIdCompletedEventHandler GetDocumentoByIdCompleted {
            add { ec += value; }
            remove { ec -= value; }
        }

        /// <remarks/>
        public event UpdateMessaggioCompletedEventHandler UpdateMessaggioCompleted {
            add { ed += value; }
            remove { ed -= value; }
        }

        /// <remarks/>
        public event GetSpedizioneByIdClienteCompletedEventHandler GetSpedizioneByIdClienteCompleted {
            add { ee += value; }
            remove { ee -= value; }
        }

        /// <remarks/>
        public event DeleteDocumentoClienteCompletedEventHandler DeleteDocumentoClienteCompleted {
            add { ef += value; }
            remove { ef -= value; }
        }

        /// <remarks/>
        public event GetDatiGeneraliCompletedEventHandler GetDatiGeneraliCompleted {
            add { eg += value; }
            remove { eg -= value; }
        }

        /// <remarks/>
        public event GetLinksProdottoByProdottoCompletedEventHandler GetLinksProdottoByProdottoCompleted {
            add { eh += value; }
            remove { eh -= value; }
        }

        /// <remarks/>
        public event GetLinkDownloadCompletedEventHandler GetLinkDownloadCompleted {
            add { ei += value; }
            remove { ei -= value; }
        }

        /// <remarks/>
        public event GetClienteByEmailCompletedEventHandler GetClienteByEmailCompleted {
            add { ej += value; }
            remove { ej -= value; }
        }

        /// <remarks/>
        public event SaveProdottiToClienteCompletedEventHandler SaveProdottiToClienteCompleted {
            add { ek += value; }
            remove { ek -= value; }
        }

        /// <remarks/>
        public event GetMainConfigCompletedEventHandler GetMainConfigCompleted {
            add { el += value; }
            remove { el -= value; }
        }

        /// <remarks/>
        public event GetTitoliCompletedEventHandler GetTitoliCompleted {
            add { em += value; }
            remove { em -= value; }
        }

        /// <remarks/>
        public event ValidatePermCompletedEventHandler ValidatePermCompleted {
            add { en += value; }
            remove { en -= value; }
        }

        /// <remarks/>
        public event CreateSerialeCompletedEventHandler CreateSerialeCompleted {
            add { eo += value; }
            remove { eo -= value; }
        }

        /// <remarks/>
        public event GetContattiByClienteCompletedEventHandler GetContattiByClienteCompleted {
            add { ep += value; }
            remove { ep -= value; }
        }

        /// <remarks/>
        public event GetAttivitaByClienteCompletedEventHandler GetAttivitaByClienteCompleted {
            add { eq += value; }
            remove { eq -= value; }
        }

        /// <remarks/>
        public event GetOfferteByClienteCompletedEventHandler GetOfferteByClienteCompleted {
            add { er += value; }
            remove { er -= value; }
        }

        /// <remarks/>
        public event GetProgettiByClienteCompletedEventHandler GetProgettiByClienteCompleted {
            add { es += value; }
            remove { es -= value; }
        }

        /// <remarks/>
        public event GetAssistenzeByClienteCompletedEventHandler GetAssistenzeByClienteCompleted {
            add { et += value; }
            remove { et -= value; }
        }
    }
}
