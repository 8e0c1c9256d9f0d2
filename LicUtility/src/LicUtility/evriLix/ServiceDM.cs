/*
 * Sends SOAP requests to a remote web service through the SoapHttpClientProtocol base class and
 * maps the replies back to ClienteObj values, status results and message strings. Each operation
 * has a blocking method built on Invoke and a pair of Async overloads built on InvokeAsync. On the
 * blocking path the reply array holds the return value at index 0 and the out parameters after it,
 * in declaration order. On the async path, a per-operation SendOrPostCallback field is created on
 * first use, and the base class calls it when the reply arrives. The matching
 * On...OperationCompleted method then turns the raw arguments into a typed event, raised only if a
 * handler is attached at that moment.
 */
namespace LicUtility.evriLix {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;

    
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetCategorieClienteByClienteCompletedEventHandler GetCategorieClienteByClienteCompleted;
        
        /// <remarks/>
        public event ActivateProductClienteCompletedEventHandler ActivateProductClienteCompleted;
        
        /// <remarks/>
        public event GetNazioneByIdCompletedEventHandler GetNazioneByIdCompleted;
        
        /// <remarks/>
        public event GetNazioneByNameCompletedEventHandler GetNazioneByNameCompleted;
        
        /// <remarks/>
        public event ExistNazioneByCodiceCompletedEventHandler ExistNazioneByCodiceCompleted;
        
        /// <remarks/>
        public event InsertNazioneIfNotExistCompletedEventHandler InsertNazioneIfNotExistCompleted;
        
        /// <remarks/>
        public event GetProvinciaByProvCompletedEventHandler GetProvinciaByProvCompleted;
        
        /// <remarks/>
        public event ExistProvinciaByProvCompletedEventHandler ExistProvinciaByProvCompleted;
        
        /// <remarks/>
        public event InsertProvinciaIfNotExistCompletedEventHandler InsertProvinciaIfNotExistCompleted;
        
        /// <remarks/>
        public event GetComuneByNameCompletedEventHandler GetComuneByNameCompleted;
        
        /// <remarks/>
        public event ExistComuneByNomeCompletedEventHandler ExistComuneByNomeCompleted;
        
        /// <remarks/>
        public event InsertComuneIfNotExistCompletedEventHandler InsertComuneIfNotExistCompleted;
        
        /// <remarks/>
        public event SaveSpedizioneCompletedEventHandler SaveSpedizioneCompleted;
        
        /// <remarks/>
        public event GetSpedizioneByIdCompletedEventHandler GetSpedizioneByIdCompleted;
        
        /// <remarks/>
        public event GetNazioneByCodiceCompletedEventHandler GetNazioneByCodiceCompleted;
        
        /// <remarks/>
        public event SaveClienteLoginPswCompletedEventHandler SaveClienteLoginPswCompleted;
        
        /// <remarks/>
        public event GetProdottiFatturatiCompletedEventHandler GetProdottiFatturatiCompleted;

        /// <remarks/>
        public event SaveEmailBlackListCompletedEventHandler SaveEmailBlackListCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetClienteByCodExt", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClienteByCodExt(int nCodExt, out ClienteObj cCliente, out string csMess) {
            // Invoke serializes the argument array as the wrapped literal request element and
            // blocks until the reply is parsed. A SOAP fault or transport error comes out of here
            // as an exception, so in that case neither out parameter gets assigned.
            object[] results = this.Invoke("GetClienteByCodExt", new object[] {
                        nCodExt});
            // Indexes 1 and 2 follow the order of the out parameters in the signature; reordering
            // the parameters without changing these indexes would cast the wrong reply element.
            cCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            // Unboxing to bool throws if this reply slot is null, whereas the reference casts
            // above just yield null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetClienteByCodExtAsync(int nCodExt) {
            // With a null userState, the completion event cannot tell apart two overlapping calls
            // of this operation.
            this.GetClienteByCodExtAsync(nCodExt, null);
        }
        
        /// <remarks/>
        public void GetClienteByCodExtAsync(int nCodExt, object userState) {
            // The callback delegate is built once and kept in the field, so later calls reuse it
            // instead of allocating a new one each time.
            if ((this.GetClienteByCodExtOperationCompleted == null)) {
                this.GetClienteByCodExtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClienteByCodExtOperationCompleted);
            }
            // Returns at once. The reply comes back later through the callback, which the base
            // class posts to the synchronization context captured when the call started (for
            // example, the UI thread of a forms application).
            this.InvokeAsync("GetClienteByCodExt", new object[] {
                        nCodExt}, this.GetClienteByCodExtOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is the InvokeCompletedEventArgs built by the base class; it carries either the reply
        /// array or the error, plus the cancel flag and the caller's userState.
        /// </summary>
        private void OnGetClienteByCodExtOperationCompleted(object arg) {
            // If no handler is attached, the reply is dropped without notice, and so is any error.
            if ((this.GetClienteByCodExtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are handed to the typed event args as
                // they are, so a failed call reaches the handler as data instead of being thrown
                // on this thread.
                this.GetClienteByCodExtCompleted(this, new GetClienteByCodExtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetClienteBySeriale", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus GetClienteBySeriale(string csSeriale, out ClienteObj cCliente, out string csMess) {
            // Same request pattern as GetClienteByCodExt, but the key is a string and the outcome
            // is an eStatus value instead of a plain true or false.
            object[] results = this.Invoke("GetClienteBySeriale", new object[] {
                        csSeriale});
            cCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetClienteBySerialeAsync(string csSeriale) {
            // Forwards to the overload below with no userState, so both overloads share one
            // callback field and one event.
            this.GetClienteBySerialeAsync(csSeriale, null);
        }
        
        /// <remarks/>
        public void GetClienteBySerialeAsync(string csSeriale, object userState) {
            // The same lazy creation as the other operations; the field is only read here and
            // passed to InvokeAsync.
            if ((this.GetClienteBySerialeOperationCompleted == null)) {
                this.GetClienteBySerialeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClienteBySerialeOperationCompleted);
            }
            this.InvokeAsync("GetClienteBySeriale", new object[] {
                        csSeriale}, this.GetClienteBySerialeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Mirrors OnGetClienteByCodExtOperationCompleted, with only the event and event args type
        /// changed, so any change to completion handling has to be repeated in each of these
        /// methods.
        /// </summary>
        private void OnGetClienteBySerialeOperationCompleted(object arg) {
            if ((this.GetClienteBySerialeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClienteBySerialeCompleted(this, new GetClienteBySerialeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetClienteById", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClienteById(int nIdCliente, out ClienteObj cCliente, out string csMess) {
            // Looks up by numeric id. When false comes back, csMess holds whatever text the
            // service put in the third reply slot.
            object[] results = this.Invoke("GetClienteById", new object[] {
                        nIdCliente});
            cCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetClienteByIdAsync(int nIdCliente) {
            this.GetClienteByIdAsync(nIdCliente, null);
        }
        
        /// <remarks/>
        public void GetClienteByIdAsync(int nIdCliente, object userState) {
            // Created on the first async call of this operation and reused afterwards.
            if ((this.GetClienteByIdOperationCompleted == null)) {
                this.GetClienteByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClienteByIdOperationCompleted);
            }
            this.InvokeAsync("GetClienteById", new object[] {
                        nIdCliente}, this.GetClienteByIdOperationCompleted, userState);
        }
        
        private void OnGetClienteByIdOperationCompleted(object arg) {
            if ((this.GetClienteByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClienteByIdCompleted(this, new GetClienteByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/GetClienteByLogin_Psw", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClienteByLogin_Psw(string csLogin, string csPsw, out ClienteObj cCliente, out string csMess) {
            // Login and password go out as two separate request elements. The base class matches
            // array items to parameters by position, so swapping them here would swap them on the
            // wire.
            object[] results = this.Invoke("GetClienteByLogin_Psw", new object[] {
                        csLogin,
                        csPsw});
            cCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetClienteByLogin_PswAsync(string csLogin, string csPsw) {
            this.GetClienteByLogin_PswAsync(csLogin, csPsw, null);
        }
        
        /// <remarks/>
        public void GetClienteByLogin_PswAsync(string csLogin, string csPsw, object userState) {
            // Same one-time callback setup as the other async operations.
            if ((this.GetClienteByLogin_PswOperationCompleted == null)) {
                this.GetClienteByLogin_PswOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClienteByLogin_PswOperationCompleted);
            }
            this.InvokeAsync("GetClienteByLogin_Psw", new object[] {
                        csLogin,
                        csPsw}, this.GetClienteByLogin_PswOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetClienteByLogin_PswCompleted only if someone has subscribed; otherwise the
        /// reply is discarded.
        /// </summary>
        private void OnGetClienteByLogin_PswOperationCompleted(object arg) {
            if ((this.GetClienteByLogin_PswCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClienteByLogin_PswCompleted(this, new GetClienteByLogin_PswCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveCliente", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveCliente(ClienteObj cCliente, int nIdUtente, bool bVerDuplicato, out ClienteObj cSavedCliente, out string csMess) {
            // The three inputs must stay in the order cCliente, nIdUtente, bVerDuplicato, because
            // the base class pairs them with this method's parameters by position.
            object[] results = this.Invoke("SaveCliente", new object[] {
                        cCliente,
                        nIdUtente,
                        bVerDuplicato});
            // The saved client comes back as a separate object and the cCliente passed in is not
            // changed by the call, so callers must read cSavedCliente to see what the service
            // stored.
            cSavedCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            // The status is the first reply slot; callers should check it before relying on
            // cSavedCliente or csMess.
            return ((eStatus)(results[0]));
        }
        
        /// <remarks/>
        public void SaveClienteAsync(ClienteObj cCliente, int nIdUtente, bool bVerDuplicato) {
            this.SaveClienteAsync(cCliente, nIdUtente, bVerDuplicato, null);
        }
        
        /// <remarks/>
        public void SaveClienteAsync(ClienteObj cCliente, int nIdUtente, bool bVerDuplicato, object userState) {
            // One callback per operation, created on first use and shared by every later
            // SaveClienteAsync call.
            if ((this.SaveClienteOperationCompleted == null)) {
                this.SaveClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveClienteOperationCompleted);
            }
            // The argument order matches the blocking SaveCliente, so both paths produce the same
            // request body.
            this.InvokeAsync("SaveCliente", new object[] {
                        cCliente,
                        nIdUtente,
                        bVerDuplicato}, this.SaveClienteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion data in SaveClienteCompletedEventArgs before raising the event,
        /// so handlers get typed access to the reply.
        /// </summary>
        private void OnSaveClienteOperationCompleted(object arg) {
            if ((this.SaveClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveClienteCompleted(this, new SaveClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pelvidor_tempuri.org/SaveClienteByCategoria", RequestNamespace="http://pelvidor_tempuri.org/", ResponseNamespace="http://pelvidor_tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public eStatus SaveClienteByCategoria(ClienteObj cCliente, int nIdUtente, int nIdCategoria, out ClienteObj cSavedCliente, out string csMess) {
            // The SoapHeader attribute makes the framework add the value of the MyHeaderValue
            // member as a SOAP header on this request, so that member has to be set before the
            // call. Among the operations here, this is the only one that sends a header.
            object[] results = this.Invoke("SaveClienteByCategoria", new object[] {
                        cCliente,
                        nIdUtente,
                        nIdCategoria});
            // Same reply layout as SaveCliente: index 1 is the stored client and index 2 the
            // service message.
            cSavedCliente = ((ClienteObj)(results[1]));
            csMess = ((string)(results[2]));
            return ((eStatus)(results[0]));
        }
        
        /// <remarks/>
        public void SaveClienteByCategoriaAsync(ClienteObj cCliente, int nIdUtente, int nIdCategoria) {
            // Forwards with a null userState, like the other single-call async overloads.
            this.SaveClienteByCategoriaAsync(cCliente, nIdUtente, nIdCategoria, null);
        }
        
        /// <remarks/>
        public void SaveClienteByCategoriaAsync(ClienteObj cCliente, int nIdUtente, int nIdCategoria, object userState) {
            // Creates the completion callback on first use and keeps it for later calls.
            if ((this.SaveClienteByCategoriaOperationCompleted == null)) {
                this.SaveClienteByCategoriaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveClienteByCategoriaOperationCompleted);
            }
            // InvokeAsync looks up the operation by the name SaveClienteByCategoria, so the header
            // declared on the blocking method is sent on this path as well.
            this.InvokeAsync("SaveClienteByCategoria", new object[] {
                        cCliente,
                        nIdUtente,
                        nIdCategoria}, this.SaveClienteByCategoriaOperationCompleted, userState);
        }
    }
}
