/*
 * Client-side proxy calls for a SOAP web service, built on SoapHttpClientProtocol, with each
 * remote operation appearing as a group: a blocking method, async overloads and a private
 * completion handler. A blocking method packs its inputs into an object array for Invoke and
 * unpacks the returned array, with the eStatus in slot 0 and the out values after it in
 * declaration order. An async overload creates a SendOrPostCallback the first time it is needed,
 * keeps it in a field, and passes it to InvokeAsync. When the call finishes, that callback raises
 * the matching Completed event.
 */
namespace LicUtility.evriLix {
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts DeleteMessaggio without blocking and returns at once. The result arrives only
        /// through the DeleteMessaggioCompleted event. userState is handed back in the event args
        /// so callers can tell overlapping calls apart, and it is the key that
        /// CancelAsync(userState) on the base class uses to cancel this call.
        /// </summary>
        public void DeleteMessaggioAsync(int nIdMessaggio, object userState) {
            // The delegate is built once and cached in the field, so repeated async calls reuse
            // one callback instead of allocating a new delegate each time.
            if ((this.DeleteMessaggioOperationCompleted == null)) {
                this.DeleteMessaggioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteMessaggioOperationCompleted);
            }
            // The string must equal the name of the blocking method that carries the
            // SoapDocumentMethod attribute, because InvokeAsync finds the operation's metadata by
            // that name. Renaming the method without changing the string breaks both call paths.
            this.InvokeAsync("DeleteMessaggio", new object[] {
                        nIdMessaggio}, this.DeleteMessaggioOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync finishes, whether with success, fault or cancel. The base protocol
        /// posts it through the synchronization context captured at the start of the call, so UI
        /// handlers can touch controls directly.
        /// </summary>
        private void OnDeleteMessaggioOperationCompleted(object arg) {
            // With no subscriber the outcome is discarded, including any error, so a failed async
            // delete goes unnoticed unless someone listens.
            if ((this.DeleteMessaggioCompleted != null)) {
                // InvokeAsync always passes InvokeCompletedEventArgs here, so the cast is expected
                // to hold.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the same array layout as the blocking call (status first). The
                // typed args object exposes it, and its result accessors are meant to be read only
                // when Error is null and Cancelled is false.
                this.DeleteMessaggioCompleted(this, new DeleteMessaggioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// SoapHeader names the member MyHeaderValue, whose current value is serialized into the
        /// request's SOAP header, so that member must be set before the call. The document/literal,
        /// wrapped binding puts the parameters in an element named after the operation under the
        /// given request namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetMessaggioByUtenteDestinatario", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetMessaggioByUtenteDestinatario(int nIdUtenteDestinatario, int nStato, out MessaggioObj[] cMessaggi, out string csMess) {
            // Invoke blocks until the response arrives. A SOAP fault or transport failure surfaces
            // as an exception, and then neither out value is assigned. The array order must match
            // the method's in-parameters: recipient id first, then nStato.
            object[] results = this.Invoke("GetMessaggioByUtenteDestinatario", new object[] {
                        nIdUtenteDestinatario,
                        nStato});
            // The response array holds three slots for this operation, for example {status,
            // MessaggioObj[2], "..."}: slot 1 goes to cMessaggi and slot 2 to csMess. A
            // reference-type cast of a null slot yields null, so an absent list arrives as null
            // rather than an empty array.
            cMessaggi = ((MessaggioObj[])(results[1]));
            csMess = ((string)(results[2]));
            // The status is read last, but only after both out parameters are assigned, which C#
            // requires before any return.
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. Null gives callers no way to
        /// correlate or cancel one specific call.
        /// </summary>
        public void GetMessaggioByUtenteDestinatarioAsync(int nIdUtenteDestinatario, int nStato) {
            this.GetMessaggioByUtenteDestinatarioAsync(nIdUtenteDestinatario, nStato, null);
        }
        
        /// <summary>
        /// Same pattern as the other async starters: fetches messages for a recipient and state,
        /// and reports through GetMessaggioByUtenteDestinatarioCompleted.
        /// </summary>
        public void GetMessaggioByUtenteDestinatarioAsync(int nIdUtenteDestinatario, int nStato, object userState) {
            if ((this.GetMessaggioByUtenteDestinatarioOperationCompleted == null)) {
                this.GetMessaggioByUtenteDestinatarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessaggioByUtenteDestinatarioOperationCompleted);
            }
            // The inputs go in the same order as in the blocking call, since both paths share the
            // same operation metadata.
            this.InvokeAsync("GetMessaggioByUtenteDestinatario", new object[] {
                        nIdUtenteDestinatario,
                        nStato}, this.GetMessaggioByUtenteDestinatarioOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base protocol's generic completion args into the operation-specific args
        /// type and raises the event.
        /// </summary>
        private void OnGetMessaggioByUtenteDestinatarioOperationCompleted(object arg) {
            // The event is checked before the cast and allocation, so nothing is built when no one
            // listens.
            if ((this.GetMessaggioByUtenteDestinatarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessaggioByUtenteDestinatarioCompleted(this, new GetMessaggioByUtenteDestinatarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one message text to several customers identified by id, along with the sender's
        /// user id.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveMessaggioToClienti", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveMessaggioToClienti(string csMessaggio, int[] nIdClientiDestinatari, int nIdUtenteMittente, out string csMess) {
            // Three inputs in parameter order: text, recipient id array, sender id. The array is
            // serialized as a whole, so its contents are read when Invoke runs.
            object[] results = this.Invoke("SaveMessaggioToClienti", new object[] {
                        csMessaggio,
                        nIdClientiDestinatari,
                        nIdUtenteMittente});
            // Only two slots come back here, status and message, because the operation has a
            // single out value.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Fire-and-forget form with null userState.
        /// </summary>
        public void SaveMessaggioToClientiAsync(string csMessaggio, int[] nIdClientiDestinatari, int nIdUtenteMittente) {
            this.SaveMessaggioToClientiAsync(csMessaggio, nIdClientiDestinatari, nIdUtenteMittente, null);
        }
        
        /// <summary>
        /// Async save to customers: the outcome arrives through SaveMessaggioToClientiCompleted,
        /// and the arguments are captured into the array at call time.
        /// </summary>
        public void SaveMessaggioToClientiAsync(string csMessaggio, int[] nIdClientiDestinatari, int nIdUtenteMittente, object userState) {
            // The callback is created on first use, like the other operations, and reused
            // afterwards.
            if ((this.SaveMessaggioToClientiOperationCompleted == null)) {
                this.SaveMessaggioToClientiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveMessaggioToClientiOperationCompleted);
            }
            // The operation name and parameter order match the blocking SaveMessaggioToClienti.
            this.InvokeAsync("SaveMessaggioToClienti", new object[] {
                        csMessaggio,
                        nIdClientiDestinatari,
                        nIdUtenteMittente}, this.SaveMessaggioToClientiOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised with the status and message text in Results when the save finishes.
        /// </summary>
        private void OnSaveMessaggioToClientiOperationCompleted(object arg) {
            // Without a subscriber, a failed save is silently dropped.
            if ((this.SaveMessaggioToClientiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveMessaggioToClientiCompleted(this, new SaveMessaggioToClientiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as SaveMessaggioToClienti, except that the id array names users rather than
        /// customers and the request goes to a different operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveMessaggioToUtenti", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveMessaggioToUtenti(string csMessaggio, int[] nIdUtentiDestinatari, int nIdUtenteMittente, out string csMess) {
            // Inputs in parameter order: text, user ids, sender id.
            object[] results = this.Invoke("SaveMessaggioToUtenti", new object[] {
                        csMessaggio,
                        nIdUtentiDestinatari,
                        nIdUtenteMittente});
            // Slot 1 is the message text, slot 0 the status.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void SaveMessaggioToUtentiAsync(string csMessaggio, int[] nIdUtentiDestinatari, int nIdUtenteMittente) {
            this.SaveMessaggioToUtentiAsync(csMessaggio, nIdUtentiDestinatari, nIdUtenteMittente, null);
        }
        
        /// <summary>
        /// Async variant reporting through SaveMessaggioToUtentiCompleted.
        /// </summary>
        public void SaveMessaggioToUtentiAsync(string csMessaggio, int[] nIdUtentiDestinatari, int nIdUtenteMittente, object userState) {
            if ((this.SaveMessaggioToUtentiOperationCompleted == null)) {
                this.SaveMessaggioToUtentiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveMessaggioToUtentiOperationCompleted);
            }
            // The string ties this call to the blocking SaveMessaggioToUtenti metadata.
            this.InvokeAsync("SaveMessaggioToUtenti", new object[] {
                        csMessaggio,
                        nIdUtentiDestinatari,
                        nIdUtenteMittente}, this.SaveMessaggioToUtentiOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the generic completion args for the users save.
        /// </summary>
        private void OnSaveMessaggioToUtentiOperationCompleted(object arg) {
            if ((this.SaveMessaggioToUtentiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveMessaggioToUtentiCompleted(this, new SaveMessaggioToUtentiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uploads a DocumentoClienteObj and returns the id the service assigns to it.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveDocumentoCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveDocumentoCliente(DocumentoClienteObj cDocumento, out int nIdSavedDocumento, out string csMess) {
            // The whole document object is the single input, serialized by XmlSerializer when the
            // call is made.
            object[] results = this.Invoke("SaveDocumentoCliente", new object[] {
                        cDocumento});
            // An int out value is unboxed, so slot 1 must hold a boxed int. A null there would
            // throw on unboxing rather than yield 0.
            nIdSavedDocumento = ((int)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SaveDocumentoClienteAsync(DocumentoClienteObj cDocumento) {
            this.SaveDocumentoClienteAsync(cDocumento, null);
        }
        
        /// <summary>
        /// Async document save. The new id is reported only through the
        /// SaveDocumentoClienteCompleted args.
        /// </summary>
        public void SaveDocumentoClienteAsync(DocumentoClienteObj cDocumento, object userState) {
            if ((this.SaveDocumentoClienteOperationCompleted == null)) {
                this.SaveDocumentoClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDocumentoClienteOperationCompleted);
            }
            // Same single-element array as the blocking form.
            this.InvokeAsync("SaveDocumentoCliente", new object[] {
                        cDocumento}, this.SaveDocumentoClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the document save.
        /// </summary>
        private void OnSaveDocumentoClienteOperationCompleted(object arg) {
            if ((this.SaveDocumentoClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDocumentoClienteCompleted(this, new SaveDocumentoClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists a customer's documents filtered by a state value.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetDocumentiByCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetDocumentiByCliente(int nIdCliente, int nStato, out DocumentoClienteObj[] cDocumenti, out string csMess) {
            // Customer id first, then nStato, matching parameter order.
            object[] results = this.Invoke("GetDocumentiByCliente", new object[] {
                        nIdCliente,
                        nStato});
            // Slot 1 holds the document array and slot 2 the message text. A null slot 1 gives a
            // null array.
            cDocumenti = ((DocumentoClienteObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetDocumentiByClienteAsync(int nIdCliente, int nStato) {
            this.GetDocumentiByClienteAsync(nIdCliente, nStato, null);
        }
        
        /// <summary>
        /// Async listing, reported through GetDocumentiByClienteCompleted.
        /// </summary>
        public void GetDocumentiByClienteAsync(int nIdCliente, int nStato, object userState) {
            if ((this.GetDocumentiByClienteOperationCompleted == null)) {
                this.GetDocumentiByClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentiByClienteOperationCompleted);
            }
            // The name and argument order must match the blocking GetDocumentiByCliente.
            this.InvokeAsync("GetDocumentiByCliente", new object[] {
                        nIdCliente,
                        nStato}, this.GetDocumentiByClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the listing.
        /// </summary>
        private void OnGetDocumentiByClienteOperationCompleted(object arg) {
            if ((this.GetDocumentiByClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentiByClienteCompleted(this, new GetDocumentiByClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one document by id. Unlike the listing, the out value is a single object.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetDocumentoById", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetDocumentoById(int nId, out DocumentoClienteObj cDocumento, out string csMess) {
            // The single id is the only input.
            object[] results = this.Invoke("GetDocumentoById", new object[] {
                        nId});
            // Cast to one DocumentoClienteObj, not an array, so a lookup with no match can come
            // back as null.
            cDocumento = ((DocumentoClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetDocumentoByIdAsync(int nId) {
            this.GetDocumentoByIdAsync(nId, null);
        }
        
        /// <summary>
        /// Async single-document fetch, reported through GetDocumentoByIdCompleted.
        /// </summary>
        public void GetDocumentoByIdAsync(int nId, object userState) {
            if ((this.GetDocumentoByIdOperationCompleted == null)) {
                this.GetDocumentoByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentoByIdOperationCompleted);
            }
            this.InvokeAsync("GetDocumentoById", new object[] {
                        nId}, this.GetDocumentoByIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the single-document fetch.
        /// </summary>
        private void OnGetDocumentoByIdOperationCompleted(object arg) {
            if ((this.GetDocumentoByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentoByIdCompleted(this, new GetDocumentoByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a modified MessaggioObj back to the service. Only a status and a message text come
        /// back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/UpdateMessaggio", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus UpdateMessaggio(MessaggioObj cMessaggio, out string csMess) {
            // The message object is the single input.
            object[] results = this.Invoke("UpdateMessaggio", new object[] {
                        cMessaggio});
            // Two-slot response: status at 0, text at 1.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void UpdateMessaggioAsync(MessaggioObj cMessaggio) {
            this.UpdateMessaggioAsync(cMessaggio, null);
        }
        
        /// <summary>
        /// Async update, reported through UpdateMessaggioCompleted.
        /// </summary>
        public void UpdateMessaggioAsync(MessaggioObj cMessaggio, object userState) {
            if ((this.UpdateMessaggioOperationCompleted == null)) {
                this.UpdateMessaggioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateMessaggioOperationCompleted);
            }
            this.InvokeAsync("UpdateMessaggio", new object[] {
                        cMessaggio}, this.UpdateMessaggioOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the update.
        /// </summary>
        private void OnUpdateMessaggioOperationCompleted(object arg) {
            if ((this.UpdateMessaggioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateMessaggioCompleted(this, new UpdateMessaggioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists shipments for a customer, with nType passed through to the service as a filter.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetSpedizioneByIdCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetSpedizioneByIdCliente(int nIdCliente, int nType, out SpedizioneObj[] cSpedizioni, out string csMess) {
            // Customer id first, then nType.
            object[] results = this.Invoke("GetSpedizioneByIdCliente", new object[] {
                        nIdCliente,
                        nType});
            // Slot 1 is the shipment array and slot 2 the message text.
            cSpedizioni = ((SpedizioneObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetSpedizioneByIdClienteAsync(int nIdCliente, int nType) {
            this.GetSpedizioneByIdClienteAsync(nIdCliente, nType, null);
        }
        
        /// <summary>
        /// Async shipment listing, reported through GetSpedizioneByIdClienteCompleted.
        /// </summary>
        public void GetSpedizioneByIdClienteAsync(int nIdCliente, int nType, object userState) {
            if ((this.GetSpedizioneByIdClienteOperationCompleted == null)) {
                this.GetSpedizioneByIdClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpedizioneByIdClienteOperationCompleted);
            }
            this.InvokeAsync("GetSpedizioneByIdCliente", new object[] {
                        nIdCliente,
                        nType}, this.GetSpedizioneByIdClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the shipment listing.
        /// </summary>
        private void OnGetSpedizioneByIdClienteOperationCompleted(object arg) {
            if ((this.GetSpedizioneByIdClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSpedizioneByIdClienteCompleted(this, new GetSpedizioneByIdClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes a customer document by id and returns only a status and text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/DeleteDocumentoCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus DeleteDocumentoCliente(int nIdDocCliente, out string csMess) {
            // The document id is the single input.
            object[] results = this.Invoke("DeleteDocumentoCliente", new object[] {
                        nIdDocCliente});
            // Slot 1 holds the message text for this two-slot response.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void DeleteDocumentoClienteAsync(int nIdDocCliente) {
            this.DeleteDocumentoClienteAsync(nIdDocCliente, null);
        }
        
        /// <summary>
        /// Async delete, reported through DeleteDocumentoClienteCompleted.
        /// </summary>
        public void DeleteDocumentoClienteAsync(int nIdDocCliente, object userState) {
            if ((this.DeleteDocumentoClienteOperationCompleted == null)) {
                this.DeleteDocumentoClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDocumentoClienteOperationCompleted);
            }
            this.InvokeAsync("DeleteDocumentoCliente", new object[] {
                        nIdDocCliente}, this.DeleteDocumentoClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the document delete.
        /// </summary>
        private void OnDeleteDocumentoClienteOperationCompleted(object arg) {
            if ((this.DeleteDocumentoClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDocumentoClienteCompleted(this, new DeleteDocumentoClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no inputs, so its wrapped request element is empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetDatiGenerali", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetDatiGenerali(out DatiGeneraliObj cDatiGenerali, out string csMess) {
            // The empty array stands for zero parameters. The response still puts the status first
            // and the general data object after it.
            object[] results = this.Invoke("GetDatiGenerali", new object[0]);
            // Slot 1 is a single DatiGeneraliObj, and a null slot yields null.
            cDatiGenerali = ((DatiGeneraliObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetDatiGeneraliAsync() {
            this.GetDatiGeneraliAsync(null);
        }
        
        /// <summary>
        /// Also passes an empty argument array, so the async form sends the same empty request as
        /// the blocking one.
        /// </summary>
        public void GetDatiGeneraliAsync(object userState) {
            if ((this.GetDatiGeneraliOperationCompleted == null)) {
                this.GetDatiGeneraliOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatiGeneraliOperationCompleted);
            }
            this.InvokeAsync("GetDatiGenerali", new object[0], this.GetDatiGeneraliOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the general-data fetch.
        /// </summary>
        private void OnGetDatiGeneraliOperationCompleted(object arg) {
            if ((this.GetDatiGeneraliCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatiGeneraliCompleted(this, new GetDatiGeneraliCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the link records attached to one product.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetLinksProdottoByProdotto", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetLinksProdottoByProdotto(int nIdProdotto, out LinkProdottoObj[] cLinksProdotto, out string csMess) {
            // The product id is the single input.
            object[] results = this.Invoke("GetLinksProdottoByProdotto", new object[] {
                        nIdProdotto});
            // Slot 1 is the link array and slot 2 the message text.
            cLinksProdotto = ((LinkProdottoObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetLinksProdottoByProdottoAsync(int nIdProdotto) {
            this.GetLinksProdottoByProdottoAsync(nIdProdotto, null);
        }
        
        /// <summary>
        /// Async link fetch, reported through GetLinksProdottoByProdottoCompleted.
        /// </summary>
        public void GetLinksProdottoByProdottoAsync(int nIdProdotto, object userState) {
            if ((this.GetLinksProdottoByProdottoOperationCompleted == null)) {
                this.GetLinksProdottoByProdottoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLinksProdottoByProdottoOperationCompleted);
            }
            this.InvokeAsync("GetLinksProdottoByProdotto", new object[] {
                        nIdProdotto}, this.GetLinksProdottoByProdottoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the product links.
        /// </summary>
        private void OnGetLinksProdottoByProdottoOperationCompleted(object arg) {
            if ((this.GetLinksProdottoByProdottoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLinksProdottoByProdottoCompleted(this, new GetLinksProdottoByProdottoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Asks the service for a download link for a product with an expiry date. The link comes
        /// back as a string in csLink.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetLinkDownload", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetLinkDownload(int nIdProdotto, System.DateTime cDataScadenza, out string csLink, out string csMess) {
            // The DateTime is boxed into the array and serialized as an XML dateTime, so its Kind
            // affects how the timezone is written.
            object[] results = this.Invoke("GetLinkDownload", new object[] {
                        nIdProdotto,
                        cDataScadenza});
            // Both out values are strings: slot 1 is the link and slot 2 the message text.
            csLink = ((string)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetLinkDownloadAsync(int nIdProdotto, System.DateTime cDataScadenza) {
            this.GetLinkDownloadAsync(nIdProdotto, cDataScadenza, null);
        }
        
        /// <summary>
        /// Async link request. The date is captured into the array when the call starts.
        /// </summary>
        public void GetLinkDownloadAsync(int nIdProdotto, System.DateTime cDataScadenza, object userState) {
            if ((this.GetLinkDownloadOperationCompleted == null)) {
                this.GetLinkDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLinkDownloadOperationCompleted);
            }
            this.InvokeAsync("GetLinkDownload", new object[] {
                        nIdProdotto,
                        cDataScadenza}, this.GetLinkDownloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the download link.
        /// </summary>
        private void OnGetLinkDownloadOperationCompleted(object arg) {
            if ((this.GetLinkDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLinkDownloadCompleted(this, new GetLinkDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up customers by e-mail address. The result is an array, so one address can match
        /// zero, one or several customers.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetClienteByEmail", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetClienteByEmail(string csEmail, out ClienteObj[] cClienti, out string csMess) {
            // The address string is the single input.
            object[] results = this.Invoke("GetClienteByEmail", new object[] {
                        csEmail});
            // Slot 1 is the customer array and slot 2 the message text.
            cClienti = ((ClienteObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetClienteByEmailAsync(string csEmail) {
            this.GetClienteByEmailAsync(csEmail, null);
        }
        
        /// <summary>
        /// Async lookup, reported through GetClienteByEmailCompleted.
        /// </summary>
        public void GetClienteByEmailAsync(string csEmail, object userState) {
            if ((this.GetClienteByEmailOperationCompleted == null)) {
                this.GetClienteByEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClienteByEmailOperationCompleted);
            }
            this.InvokeAsync("GetClienteByEmail", new object[] {
                        csEmail}, this.GetClienteByEmailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the e-mail lookup.
        /// </summary>
        private void OnGetClienteByEmailOperationCompleted(object arg) {
            if ((this.GetClienteByEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClienteByEmailCompleted(this, new GetClienteByEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a customer together with a product set in one request. Only a status and text come
        /// back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveProdottiToCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveProdottiToCliente(ClienteObj cCliente, ProductsClienteObj cProducts, out string csMess) {
            // Customer first, then products, matching parameter order.
            object[] results = this.Invoke("SaveProdottiToCliente", new object[] {
                        cCliente,
                        cProducts});
            // Two-slot response: status at 0, text at 1.
            csMess = ((string)(results[1]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SaveProdottiToClienteAsync(ClienteObj cCliente, ProductsClienteObj cProducts) {
            this.SaveProdottiToClienteAsync(cCliente, cProducts, null);
        }
        
        /// <summary>
        /// Async product save, reported through SaveProdottiToClienteCompleted.
        /// </summary>
        public void SaveProdottiToClienteAsync(ClienteObj cCliente, ProductsClienteObj cProducts, object userState) {
            if ((this.SaveProdottiToClienteOperationCompleted == null)) {
                this.SaveProdottiToClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveProdottiToClienteOperationCompleted);
            }
            this.InvokeAsync("SaveProdottiToCliente", new object[] {
                        cCliente,
                        cProducts}, this.SaveProdottiToClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the product save.
        /// </summary>
        private void OnSaveProdottiToClienteOperationCompleted(object arg) {
            if ((this.SaveProdottiToClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveProdottiToClienteCompleted(this, new SaveProdottiToClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the main configuration object. It takes no inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetMainConfig", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetMainConfig(out MainConfigObj cMainConfig, out string csMess) {
            // An empty argument array for a parameterless operation. Slot 1 of the response is the
            // configuration object.
            object[] results = this.Invoke("GetMainConfig", new object[0]);
            cMainConfig = ((MainConfigObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetMainConfigAsync() {
            this.GetMainConfigAsync(null);
        }
        
        /// <summary>
        /// Async configuration fetch, reported through GetMainConfigCompleted.
        /// </summary>
        public void GetMainConfigAsync(object userState) {
            if ((this.GetMainConfigOperationCompleted == null)) {
                this.GetMainConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMainConfigOperationCompleted);
            }
            this.InvokeAsync("GetMainConfig", new object[0], this.GetMainConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the configuration fetch.
        /// </summary>
        private void OnGetMainConfigOperationCompleted(object arg) {
            if ((this.GetMainConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMainConfigCompleted(this, new GetMainConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the full list of title records. It takes no inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetTitoli", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetTitoli(out TitoloObj[] cTitoli, out string csMess) {
            // The empty argument array means no parameters. Slot 1 of the response is the title
            // array and slot 2 the message text.
            object[] results = this.Invoke("GetTitoli", new object[0]);
            cTitoli = ((TitoloObj[])(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetTitoliAsync() {
            this.GetTitoliAsync(null);
        }
        
        /// <summary>
        /// Async title fetch. The callback field is filled on first use and passed to InvokeAsync
        /// with the operation name.
        /// </summary>
        public void GetTitoliAsync(object userState) {
            if ((this.GetTitoliOperationCompleted == null)) {
                this.GetTitoliOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTitoliOperationCompleted);
            }
            // The empty array matches the blocking GetTitoli, which has no in-parameters.
            this.InvokeAsync("GetTitoli", new object[0], this.GetTitoliOperationCompleted, userState);
        }
    }
}
