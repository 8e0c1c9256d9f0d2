namespace LicUtility.evriLix {
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Runs through the SendOrPostCallback passed to InvokeAsync, so it is posted to the
        /// synchronization context captured when the call began. If no handler is attached, the
        /// result and any error are dropped without notice.
        /// </summary>
        private void OnSaveClienteByCategoriaOperationCompleted(object arg) {
            if ((this.SaveClienteByCategoriaCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs. Its Results array
                // has the same layout as the synchronous call, with the return value first.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveClienteByCategoriaCompleted(this, new SaveClienteByCategoriaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The header attribute makes the client write the MyHeaderValue member into the SOAP
        /// header of this request. Methods without it, such as GetProdotti, send no header. The
        /// action URI and both namespaces must match the service exactly, or the server will not
        /// map the request to its operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveNota", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveNota(ContattoObj cContatto, int nIdUtente, int nIdCategoria, out ContattoObj cSavedContatto, out string csMess) {
            // In wrapped document/literal style, parameter names become XML element names.
            // Renaming cContatto, nIdUtente or nIdCategoria changes the request on the wire. The
            // array order must follow the signature.
            object[] results = this.Invoke("SaveNota", new object[] {
                        cContatto,
                        nIdUtente,
                        nIdCategoria});
            // Invoke returns the return value at index 0, then the out parameters in declaration
            // order: cSavedContatto at 1 and csMess at 2. If Invoke throws on a SOAP fault or
            // transport error, the caller never sees these values.
            cSavedContatto = ((ContattoObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        /// <summary>
        /// Uses a null userState, so its completion event cannot be told apart from other calls
        /// started the same way.
        /// </summary>
        public void SaveNotaAsync(ContattoObj cContatto, int nIdUtente, int nIdCategoria) {
            this.SaveNotaAsync(cContatto, nIdUtente, nIdCategoria, null);
        }

        public void SaveNotaAsync(ContattoObj cContatto, int nIdUtente, int nIdCategoria, object userState) {
            // The callback is built on first use and then reused for every SaveNota call on this
            // instance.
            if ((this.SaveNotaOperationCompleted == null)) {
                this.SaveNotaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveNotaOperationCompleted);
            }
            // InvokeAsync looks the method up by the name "SaveNota", so the header and SOAP
            // attributes of the synchronous method apply here too. The string must stay equal to
            // that method's name. userState is also the key CancelAsync takes to cancel this call.
            this.InvokeAsync("SaveNota", new object[] {
                        cContatto,
                        nIdUtente,
                        nIdCategoria}, this.SaveNotaOperationCompleted, userState);
        }

        /// <summary>
        /// Raised once per SaveNotaAsync call. When Error is set, the Results array holds no usable
        /// values.
        /// </summary>
        private void OnSaveNotaOperationCompleted(object arg) {
            if ((this.SaveNotaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveNotaCompleted(this, new SaveNotaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header. The eight inputs map to request elements by parameter
        /// name, so renaming any of them changes the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveOrdineByProducts", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveOrdineByProducts(ClienteObj cCliente, string csMittenteEmailOrdine, int nIdUtente, ProductsClienteObj cProducts, string csNota, bool bNoContrassegno, int nType, int nTypeOrder, out OrdineObj cSavedOrdine, out string csMess) {
            // The order must match the signature exactly: customer, sender email, user id,
            // products, note, the bool flag, nType, then nTypeOrder.
            object[] results = this.Invoke("SaveOrdineByProducts", new object[] {
                        cCliente,
                        csMittenteEmailOrdine,
                        nIdUtente,
                        cProducts,
                        csNota,
                        bNoContrassegno,
                        nType,
                        nTypeOrder});
            // The saved order is at index 1 and the message at 2, after the eStatus return value
            // at 0.
            cSavedOrdine = ((OrdineObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SaveOrdineByProductsAsync(ClienteObj cCliente, string csMittenteEmailOrdine, int nIdUtente, ProductsClienteObj cProducts, string csNota, bool bNoContrassegno, int nType, int nTypeOrder) {
            this.SaveOrdineByProductsAsync(cCliente, csMittenteEmailOrdine, nIdUtente, cProducts, csNota, bNoContrassegno, nType, nTypeOrder, null);
        }

        /// <summary>
        /// Same name lookup as the synchronous call, so "SaveOrdineByProducts" must match that
        /// method's name.
        /// </summary>
        public void SaveOrdineByProductsAsync(ClienteObj cCliente, string csMittenteEmailOrdine, int nIdUtente, ProductsClienteObj cProducts, string csNota, bool bNoContrassegno, int nType, int nTypeOrder, object userState) {
            if ((this.SaveOrdineByProductsOperationCompleted == null)) {
                this.SaveOrdineByProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveOrdineByProductsOperationCompleted);
            }
            this.InvokeAsync("SaveOrdineByProducts", new object[] {
                        cCliente,
                        csMittenteEmailOrdine,
                        nIdUtente,
                        cProducts,
                        csNota,
                        bNoContrassegno,
                        nType,
                        nTypeOrder}, this.SaveOrdineByProductsOperationCompleted, userState);
        }

        /// <summary>
        /// Handlers receive the same result layout as SaveOrdineByProducts: status, order, message.
        /// </summary>
        private void OnSaveOrdineByProductsOperationCompleted(object arg) {
            if ((this.SaveOrdineByProductsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveOrdineByProductsCompleted(this, new SaveOrdineByProductsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// There is no SoapHeader attribute here, so this request goes out without the
        /// MyHeaderValue header, unlike GetDecurtatiProdottiByCodExtCliente.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetProdottiByCodExtCliente", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProdottiByCodExtCliente(int nCodExt, out ProductsClienteObj cProdotti, out string csMess) {
            // nCodExt becomes the only child of the wrapped request element.
            object[] results = this.Invoke("GetProdottiByCodExtCliente", new object[] {
                        nCodExt});
            // The bool result is at index 0, the product list at 1 and the message at 2.
            cProdotti = ((ProductsClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetProdottiByCodExtClienteAsync(int nCodExt) {
            this.GetProdottiByCodExtClienteAsync(nCodExt, null);
        }

        /// <summary>
        /// Reuses one callback delegate for all calls of this operation on this instance.
        /// </summary>
        public void GetProdottiByCodExtClienteAsync(int nCodExt, object userState) {
            if ((this.GetProdottiByCodExtClienteOperationCompleted == null)) {
                this.GetProdottiByCodExtClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProdottiByCodExtClienteOperationCompleted);
            }
            this.InvokeAsync("GetProdottiByCodExtCliente", new object[] {
                        nCodExt}, this.GetProdottiByCodExtClienteOperationCompleted, userState);
        }

        /// <summary>
        /// Handlers get the bool result together with the product list and message.
        /// </summary>
        private void OnGetProdottiByCodExtClienteOperationCompleted(object arg) {
            if ((this.GetProdottiByCodExtClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProdottiByCodExtClienteCompleted(this, new GetProdottiByCodExtClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same inputs and result as GetProdottiByCodExtCliente, but this operation sends the
        /// MyHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetDecurtatiProdottiByCodExtCliente", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetDecurtatiProdottiByCodExtCliente(int nCodExt, out ProductsClienteObj cProdotti, out string csMess) {
            object[] results = this.Invoke("GetDecurtatiProdottiByCodExtCliente", new object[] {
                        nCodExt});
            // Results use the same layout as the non-header variant: bool at 0, products at 1,
            // message at 2.
            cProdotti = ((ProductsClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetDecurtatiProdottiByCodExtClienteAsync(int nCodExt) {
            this.GetDecurtatiProdottiByCodExtClienteAsync(nCodExt, null);
        }

        /// <summary>
        /// The header attribute on the synchronous method also applies to this asynchronous call,
        /// because InvokeAsync resolves the method by name.
        /// </summary>
        public void GetDecurtatiProdottiByCodExtClienteAsync(int nCodExt, object userState) {
            if ((this.GetDecurtatiProdottiByCodExtClienteOperationCompleted == null)) {
                this.GetDecurtatiProdottiByCodExtClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDecurtatiProdottiByCodExtClienteOperationCompleted);
            }
            this.InvokeAsync("GetDecurtatiProdottiByCodExtCliente", new object[] {
                        nCodExt}, this.GetDecurtatiProdottiByCodExtClienteOperationCompleted, userState);
        }

        private void OnGetDecurtatiProdottiByCodExtClienteOperationCompleted(object arg) {
            if ((this.GetDecurtatiProdottiByCodExtClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDecurtatiProdottiByCodExtClienteCompleted(this, new GetDecurtatiProdottiByCodExtClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sent without the MyHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetProdottoById", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProdottoById(int nIdProd, out ProductObj cProdotto, out string csMess) {
            object[] results = this.Invoke("GetProdottoById", new object[] {
                        nIdProd});
            // A single ProductObj is at index 1, not a collection.
            cProdotto = ((ProductObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetProdottoByIdAsync(int nIdProd) {
            this.GetProdottoByIdAsync(nIdProd, null);
        }

        /// <summary>
        /// The callback is created once and then kept for later calls.
        /// </summary>
        public void GetProdottoByIdAsync(int nIdProd, object userState) {
            if ((this.GetProdottoByIdOperationCompleted == null)) {
                this.GetProdottoByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProdottoByIdOperationCompleted);
            }
            this.InvokeAsync("GetProdottoById", new object[] {
                        nIdProd}, this.GetProdottoByIdOperationCompleted, userState);
        }

        private void OnGetProdottoByIdOperationCompleted(object arg) {
            if ((this.GetProdottoByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProdottoByIdCompleted(this, new GetProdottoByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sent without the MyHeaderValue header. The input is a string code, not a numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetProdottiByCodAttiv", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProdottiByCodAttiv(string csCodProdAttiv, out ProductsObj cProdotti, out string csMess) {
            object[] results = this.Invoke("GetProdottiByCodAttiv", new object[] {
                        csCodProdAttiv});
            // The result type is ProductsObj here, not the ProductsClienteObj used by the customer
            // lookups.
            cProdotti = ((ProductsObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetProdottiByCodAttivAsync(string csCodProdAttiv) {
            this.GetProdottiByCodAttivAsync(csCodProdAttiv, null);
        }

        /// <summary>
        /// Same lazy callback setup as the other operations.
        /// </summary>
        public void GetProdottiByCodAttivAsync(string csCodProdAttiv, object userState) {
            if ((this.GetProdottiByCodAttivOperationCompleted == null)) {
                this.GetProdottiByCodAttivOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProdottiByCodAttivOperationCompleted);
            }
            this.InvokeAsync("GetProdottiByCodAttiv", new object[] {
                        csCodProdAttiv}, this.GetProdottiByCodAttivOperationCompleted, userState);
        }

        private void OnGetProdottiByCodAttivOperationCompleted(object arg) {
            if ((this.GetProdottiByCodAttivCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProdottiByCodAttivCompleted(this, new GetProdottiByCodAttivCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sent without the MyHeaderValue header and takes no inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetProdotti", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProdotti(out ProductsObj cProducts, out string csMess) {
            // An empty array is passed because the operation has no input parameters. The wrapped
            // request element is sent with no children.
            object[] results = this.Invoke("GetProdotti", new object[0]);
            // With no inputs, the out values still start at index 1: products at 1 and message at
            // 2.
            cProducts = ((ProductsObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetProdottiAsync() {
            this.GetProdottiAsync(null);
        }

        public void GetProdottiAsync(object userState) {
            if ((this.GetProdottiOperationCompleted == null)) {
                this.GetProdottiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProdottiOperationCompleted);
            }
            // Passes an empty argument array, matching the synchronous call.
            this.InvokeAsync("GetProdotti", new object[0], this.GetProdottiOperationCompleted, userState);
        }

        private void OnGetProdottiOperationCompleted(object arg) {
            if ((this.GetProdottiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProdottiCompleted(this, new GetProdottiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sent without the MyHeaderValue header. It returns eStatus rather than bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetContattoById", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetContattoById(int nIdContatto, out ContattoObj cContatto, out string csMess) {
            object[] results = this.Invoke("GetContattoById", new object[] {
                        nIdContatto});
            // The contact is at index 1 and the message at 2.
            cContatto = ((ContattoObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetContattoByIdAsync(int nIdContatto) {
            this.GetContattoByIdAsync(nIdContatto, null);
        }

        /// <summary>
        /// Same name lookup and callback reuse as the other operations.
        /// </summary>
        public void GetContattoByIdAsync(int nIdContatto, object userState) {
            if ((this.GetContattoByIdOperationCompleted == null)) {
                this.GetContattoByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContattoByIdOperationCompleted);
            }
            this.InvokeAsync("GetContattoById", new object[] {
                        nIdContatto}, this.GetContattoByIdOperationCompleted, userState);
        }

        private void OnGetContattoByIdOperationCompleted(object arg) {
            if ((this.GetContattoByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContattoByIdCompleted(this, new GetContattoByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sent without the MyHeaderValue header. Login and password travel as two elements of the
        /// request body, in this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/IsUtenteEnabled", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus IsUtenteEnabled(string csLoginUtente, string csPswUtente, out UtenteObj cUtente, out string csMess) {
            // csLoginUtente must stay first and csPswUtente second to match the signature.
            object[] results = this.Invoke("IsUtenteEnabled", new object[] {
                        csLoginUtente,
                        csPswUtente});
            // The user record is at index 1 and the message at 2, after the eStatus at 0.
            cUtente = ((UtenteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void IsUtenteEnabledAsync(string csLoginUtente, string csPswUtente) {
            this.IsUtenteEnabledAsync(csLoginUtente, csPswUtente, null);
        }

        /// <summary>
        /// Uses the same two inputs in the same order as the synchronous call.
        /// </summary>
        public void IsUtenteEnabledAsync(string csLoginUtente, string csPswUtente, object userState) {
            if ((this.IsUtenteEnabledOperationCompleted == null)) {
                this.IsUtenteEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsUtenteEnabledOperationCompleted);
            }
            this.InvokeAsync("IsUtenteEnabled", new object[] {
                        csLoginUtente,
                        csPswUtente}, this.IsUtenteEnabledOperationCompleted, userState);
        }

        private void OnIsUtenteEnabledOperationCompleted(object arg) {
            if ((this.IsUtenteEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsUtenteEnabledCompleted(this, new IsUtenteEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header. The search criteria go as one SearchClienteObj element
        /// after the user id.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SearchCliente", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SearchCliente(int nIdUtente, SearchClienteObj cSearch, out ClienteObj[] cClienti, out string csMess) {
            object[] results = this.Invoke("SearchCliente", new object[] {
                        nIdUtente,
                        cSearch});
            // The result is an array of customers at index 1.
            cClienti = ((ClienteObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void SearchClienteAsync(int nIdUtente, SearchClienteObj cSearch) {
            this.SearchClienteAsync(nIdUtente, cSearch, null);
        }

        /// <summary>
        /// Callback is created on first use and reused afterwards.
        /// </summary>
        public void SearchClienteAsync(int nIdUtente, SearchClienteObj cSearch, object userState) {
            if ((this.SearchClienteOperationCompleted == null)) {
                this.SearchClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchClienteOperationCompleted);
            }
            this.InvokeAsync("SearchCliente", new object[] {
                        nIdUtente,
                        cSearch}, this.SearchClienteOperationCompleted, userState);
        }

        private void OnSearchClienteOperationCompleted(object arg) {
            if ((this.SearchClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchClienteCompleted(this, new SearchClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The two attributes appear in the opposite order from the other methods. Attribute order
        /// has no effect, so this request also carries the header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetMessaggioByClienteDestinatario", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        public eStatus GetMessaggioByClienteDestinatario(int nIdClienteDestinatario, int nStato, out MessaggioObj[] cMessaggi, out string csMess) {
            // The recipient id comes first and the state second, matching the signature.
            object[] results = this.Invoke("GetMessaggioByClienteDestinatario", new object[] {
                        nIdClienteDestinatario,
                        nStato});
            // An array of messages is at index 1.
            cMessaggi = ((MessaggioObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetMessaggioByClienteDestinatarioAsync(int nIdClienteDestinatario, int nStato) {
            this.GetMessaggioByClienteDestinatarioAsync(nIdClienteDestinatario, nStato, null);
        }

        /// <summary>
        /// Argument order must match the synchronous call: recipient id, then state.
        /// </summary>
        public void GetMessaggioByClienteDestinatarioAsync(int nIdClienteDestinatario, int nStato, object userState) {
            if ((this.GetMessaggioByClienteDestinatarioOperationCompleted == null)) {
                this.GetMessaggioByClienteDestinatarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessaggioByClienteDestinatarioOperationCompleted);
            }
            this.InvokeAsync("GetMessaggioByClienteDestinatario", new object[] {
                        nIdClienteDestinatario,
                        nStato}, this.GetMessaggioByClienteDestinatarioOperationCompleted, userState);
        }

        private void OnGetMessaggioByClienteDestinatarioOperationCompleted(object arg) {
            if ((this.GetMessaggioByClienteDestinatarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessaggioByClienteDestinatarioCompleted(this, new GetMessaggioByClienteDestinatarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header. It takes no state filter, unlike
        /// GetMessaggioByClienteDestinatario.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetMessaggioExtByClienteDestinatario", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetMessaggioExtByClienteDestinatario(int nIdClienteDestinatario, out MessaggioObj[] cMessaggiExt, out string csMess) {
            object[] results = this.Invoke("GetMessaggioExtByClienteDestinatario", new object[] {
                        nIdClienteDestinatario});
            // The result is at index 1, with the same MessaggioObj element type as the non-Ext
            // call.
            cMessaggiExt = ((MessaggioObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetMessaggioExtByClienteDestinatarioAsync(int nIdClienteDestinatario) {
            this.GetMessaggioExtByClienteDestinatarioAsync(nIdClienteDestinatario, null);
        }

        /// <summary>
        /// Only the recipient id is passed, matching the synchronous signature.
        /// </summary>
        public void GetMessaggioExtByClienteDestinatarioAsync(int nIdClienteDestinatario, object userState) {
            if ((this.GetMessaggioExtByClienteDestinatarioOperationCompleted == null)) {
                this.GetMessaggioExtByClienteDestinatarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessaggioExtByClienteDestinatarioOperationCompleted);
            }
            this.InvokeAsync("GetMessaggioExtByClienteDestinatario", new object[] {
                        nIdClienteDestinatario}, this.GetMessaggioExtByClienteDestinatarioOperationCompleted, userState);
        }

        private void OnGetMessaggioExtByClienteDestinatarioOperationCompleted(object arg) {
            if ((this.GetMessaggioExtByClienteDestinatarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessaggioExtByClienteDestinatarioCompleted(this, new GetMessaggioExtByClienteDestinatarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header. It returns a count instead of the messages themselves.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetCntMessaggioByClienteDestinatario", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetCntMessaggioByClienteDestinatario(int nIdClienteDestinatario, int nStato, out int nCnt, out string csMess) {
            object[] results = this.Invoke("GetCntMessaggioByClienteDestinatario", new object[] {
                        nIdClienteDestinatario,
                        nStato});
            // The count is unboxed from index 1. Any type other than a boxed int in that slot
            // makes this cast throw.
            nCnt = ((int)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetCntMessaggioByClienteDestinatarioAsync(int nIdClienteDestinatario, int nStato) {
            this.GetCntMessaggioByClienteDestinatarioAsync(nIdClienteDestinatario, nStato, null);
        }

        /// <summary>
        /// The argument order is recipient id, then state.
        /// </summary>
        public void GetCntMessaggioByClienteDestinatarioAsync(int nIdClienteDestinatario, int nStato, object userState) {
            if ((this.GetCntMessaggioByClienteDestinatarioOperationCompleted == null)) {
                this.GetCntMessaggioByClienteDestinatarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCntMessaggioByClienteDestinatarioOperationCompleted);
            }
            this.InvokeAsync("GetCntMessaggioByClienteDestinatario", new object[] {
                        nIdClienteDestinatario,
                        nStato}, this.GetCntMessaggioByClienteDestinatarioOperationCompleted, userState);
        }

        private void OnGetCntMessaggioByClienteDestinatarioOperationCompleted(object arg) {
            if ((this.GetCntMessaggioByClienteDestinatarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCntMessaggioByClienteDestinatarioCompleted(this, new GetCntMessaggioByClienteDestinatarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as the customer count, but keyed by a user recipient id. It also sends the
        /// MyHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetCntMessaggioByUtenteDestinatario", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetCntMessaggioByUtenteDestinatario(int nIdUtenteDestinatario, int nStato, out int nCnt, out string csMess) {
            object[] results = this.Invoke("GetCntMessaggioByUtenteDestinatario", new object[] {
                        nIdUtenteDestinatario,
                        nStato});
            // The count is unboxed from index 1. The message is at 2.
            nCnt = ((int)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetCntMessaggioByUtenteDestinatarioAsync(int nIdUtenteDestinatario, int nStato) {
            this.GetCntMessaggioByUtenteDestinatarioAsync(nIdUtenteDestinatario, nStato, null);
        }

        /// <summary>
        /// The argument order is user recipient id, then state.
        /// </summary>
        public void GetCntMessaggioByUtenteDestinatarioAsync(int nIdUtenteDestinatario, int nStato, object userState) {
            if ((this.GetCntMessaggioByUtenteDestinatarioOperationCompleted == null)) {
                this.GetCntMessaggioByUtenteDestinatarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCntMessaggioByUtenteDestinatarioOperationCompleted);
            }
            this.InvokeAsync("GetCntMessaggioByUtenteDestinatario", new object[] {
                        nIdUtenteDestinatario,
                        nStato}, this.GetCntMessaggioByUtenteDestinatarioOperationCompleted, userState);
        }

        private void OnGetCntMessaggioByUtenteDestinatarioOperationCompleted(object arg) {
            if ((this.GetCntMessaggioByUtenteDestinatarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCntMessaggioByUtenteDestinatarioCompleted(this, new GetCntMessaggioByUtenteDestinatarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetMessaggioById", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetMessaggioById(int nIdMessaggio, out MessaggioObj cMessaggio, out string csMess) {
            object[] results = this.Invoke("GetMessaggioById", new object[] {
                        nIdMessaggio});
            // A single message is at index 1.
            cMessaggio = ((MessaggioObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }

        public void GetMessaggioByIdAsync(int nIdMessaggio) {
            this.GetMessaggioByIdAsync(nIdMessaggio, null);
        }

        /// <summary>
        /// The callback is created once and reused for this operation.
        /// </summary>
        public void GetMessaggioByIdAsync(int nIdMessaggio, object userState) {
            if ((this.GetMessaggioByIdOperationCompleted == null)) {
                this.GetMessaggioByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessaggioByIdOperationCompleted);
            }
            this.InvokeAsync("GetMessaggioById", new object[] {
                        nIdMessaggio}, this.GetMessaggioByIdOperationCompleted, userState);
        }

        private void OnGetMessaggioByIdOperationCompleted(object arg) {
            if ((this.GetMessaggioByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessaggioByIdCompleted(this, new GetMessaggioByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the MyHeaderValue header. It returns no object, only status and message.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/DeleteMessaggio", RequestNamespace = "http://pelvidor_tempuri.org/", ResponseNamespace = "http://pelvidor_tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus DeleteMessaggio(int nIdMessaggio, out string csMess) {
            object[] results = this.Invoke("DeleteMessaggio", new object[] {
                        nIdMessaggio});
            // With only one out parameter, csMess is at index 1, not 2 as in the other methods.
            // Adding an out parameter to this operation would shift it.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DeleteMessaggioAsync(int nIdMessaggio) {
            this.DeleteMessaggioAsync(nIdMessaggio, null);
        }
    }
}
