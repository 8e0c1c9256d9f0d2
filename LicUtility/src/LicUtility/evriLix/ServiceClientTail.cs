// The tail of the generated evriLix web-service client that no file holds: the status and type
// enums, the shells of UtenteObj, TitoloObj and SpedizioneObj, the local-address check, the
// GetTitoli completion handler, and the *CompletedEventHandler / *CompletedEventArgs pairs of the
// asynchronous calls.
namespace LicUtility.evriLix {

    /// <summary>
    /// Status returned by the web methods. norneVel casts it to LicStatus.eStatus by number, so
    /// the order is the same.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public enum eStatus {
        /// <summary>
        /// Members take the implicit values 0 to 4 in declaration order, so SUCCESS is 0,
        /// INVALID_COD_CLIENTE is 1 and INVALID_ID is 4. The numeric cast into LicStatus.eStatus
        /// depends on these positions. A member added, removed or moved here must be mirrored at
        /// the same position there, or a status such as GENERIC_ERROR (3) would land on whatever
        /// sits at 3 in the other enum.
        /// </summary>
        SUCCESS,
        INVALID_COD_CLIENTE,
        STRING_REQUIRED,
        /// <summary>
        /// XmlSerializer reads and writes these members by name, not by number. Renaming
        /// GENERIC_ERROR would change the text expected from the service, even though its numeric
        /// value of 3 stays the same.
        /// </summary>
        GENERIC_ERROR,
        /// <summary>
        /// Appending after INVALID_ID gives the new member 5. This is the only kind of change that
        /// leaves the existing values 0 to 4 untouched for the numeric cast.
        /// </summary>
        INVALID_ID,
    }

    /// <summary>
    /// XmlSerializer writes enum members as their names, so "Attivo" or "Disattivo" is the text on
    /// the wire. An incoming value matching neither name makes deserialization throw
    /// InvalidOperationException instead of producing a default. Attivo is 0 and Disattivo is 1
    /// only inside this code.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public enum cTypeStato { Attivo, Disattivo }

    /// <summary>
    /// Works like cTypeStato: Cliente (0) and Prospect (1) travel as their names, and an unknown
    /// name fails deserialization. All the types here carry the same XmlType namespace, and it must
    /// match the namespace the service's schema uses for them, or the elements will not bind.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public enum cTypeCateg { Cliente, Prospect }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class UtenteObj { public int Oid { get; set; } }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class TitoloObj { public int Oid { get; set; } }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pelvidor_tempuri.org/")]
    public partial class SpedizioneObj { public int Oid { get; set; } }

    public partial class Service {
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty both return false before a Uri is built. Without this guard, new Uri
            // would throw ArgumentNullException for null and UriFormatException for the empty
            // string. A string of only spaces is not caught here and still reaches the
            // constructor.
            if (((url == null) || (url == string.Empty))) {
                return false;
            }
            // The single-argument Uri constructor accepts only absolute URIs. A relative path such
            // as "Service.asmx", or any malformed text, throws UriFormatException out of this
            // method rather than returning false. Callers therefore see an exception, not a
            // negative answer, for such input.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            // Reached for every other host and for localhost on ports 0 to 1023. Every
            // non-matching but well-formed URL therefore ends here with false.
            return false;
        }

        /// <summary>
        /// Converts the untyped argument into the typed GetTitoliCompletedEventArgs and raises
        /// GetTitoliCompleted with this client as sender. The error, the cancellation flag and the
        /// user state pass through unchanged. A handler therefore learns of failure through e.Error
        /// and e.Cancelled, not through an exception thrown here.
        /// </summary>
        private void OnGetTitoliOperationCompleted(object arg) {
            // With no subscriber the argument is never even cast. The results, and any error they
            // carry, are dropped without trace, so nothing else observes a failed call unless
            // something has subscribed.
            if ((this.GetTitoliCompleted != null)) {
                // The name is fully qualified because this namespace declares its own
                // InvokeCompletedEventArgs further down. The short name would resolve to that
                // local class, a different type from the framework argument passed in. An arg of
                // any other type makes this cast throw InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four values go into the constructor in its declared order: results,
                // exception, cancelled, userState. Results is the framework's object array of
                // values returned by the call. UserState is the token the caller supplied, which
                // lets one handler tell apart several GetTitoli calls in flight at once.
                this.GetTitoliCompleted(this, new GetTitoliCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <summary>
    /// Each operation gets its own delegate type, even though every one has the same (object, args)
    /// shape. A method written for one operation's args type cannot be attached to another
    /// operation's event.
    /// </summary>
    public delegate void ActivateProductClienteCompletedEventHandler(object sender, ActivateProductClienteCompletedEventArgs e);

    public partial class ActivateProductClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Keeps the raw return values of the call as an untyped array. Only this field lives in
        /// the subclass; the error, cancellation flag and user state are kept by
        /// AsyncCompletedEventArgs through the base call.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The array reference is stored as given, not copied. Later changes to that array by
        /// whoever built it show through here. A null array is accepted without any check.
        /// </summary>
        internal ActivateProductClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void CreateSerialeCompletedEventHandler(object sender, CreateSerialeCompletedEventArgs e);

    public partial class CreateSerialeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The constructor is internal, so code outside this assembly can receive these arguments
        /// but cannot create them. This holds equally for every args class below.
        /// </summary>
        internal CreateSerialeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void DeleteDocumentoClienteCompletedEventHandler(object sender, DeleteDocumentoClienteCompletedEventArgs e);

    public partial class DeleteDocumentoClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteDocumentoClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void DeleteMessaggioCompletedEventHandler(object sender, DeleteMessaggioCompletedEventArgs e);

    public partial class DeleteMessaggioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Before anything reads results, Error and Cancelled should be checked.
        /// AsyncCompletedEventArgs.RaiseExceptionIfNecessary throws InvalidOperationException when
        /// Cancelled is true, and a TargetInvocationException wrapping Error when one is set.
        /// </summary>
        private object[] results;
        internal DeleteMessaggioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void ExistComuneByNomeCompletedEventHandler(object sender, ExistComuneByNomeCompletedEventArgs e);

    public partial class ExistComuneByNomeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExistComuneByNomeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void ExistNazioneByCodiceCompletedEventHandler(object sender, ExistNazioneByCodiceCompletedEventArgs e);

    public partial class ExistNazioneByCodiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExistNazioneByCodiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void ExistProvinciaByProvCompletedEventHandler(object sender, ExistProvinciaByProvCompletedEventArgs e);

    public partial class ExistProvinciaByProvCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExistProvinciaByProvCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetAssistenzeByClienteCompletedEventHandler(object sender, GetAssistenzeByClienteCompletedEventArgs e);

    public partial class GetAssistenzeByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAssistenzeByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetAttivitaByClienteCompletedEventHandler(object sender, GetAttivitaByClienteCompletedEventArgs e);

    public partial class GetAttivitaByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAttivitaByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetCategorieClienteByClienteCompletedEventHandler(object sender, GetCategorieClienteByClienteCompletedEventArgs e);

    public partial class GetCategorieClienteByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCategorieClienteByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetClienteByCodExtCompletedEventHandler(object sender, GetClienteByCodExtCompletedEventArgs e);

    public partial class GetClienteByCodExtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Like every results field here, it may be null: the constructor passes through whatever
        /// it receives and does no check. Code reading it must be prepared for that.
        /// </summary>
        private object[] results;
        internal GetClienteByCodExtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetClienteByEmailCompletedEventHandler(object sender, GetClienteByEmailCompletedEventArgs e);

    public partial class GetClienteByEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetClienteByEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetClienteByIdCompletedEventHandler(object sender, GetClienteByIdCompletedEventArgs e);

    public partial class GetClienteByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetClienteByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetClienteByLogin_PswCompletedEventHandler(object sender, GetClienteByLogin_PswCompletedEventArgs e);

    public partial class GetClienteByLogin_PswCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetClienteByLogin_PswCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetClienteBySerialeCompletedEventHandler(object sender, GetClienteBySerialeCompletedEventArgs e);

    public partial class GetClienteBySerialeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The base constructor runs before this body. Error, Cancelled and UserState are therefore
        /// already set by the time results is assigned, and none of them can change afterwards
        /// through the base class.
        /// </summary>
        private object[] results;
        internal GetClienteBySerialeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetCntMessaggioByClienteDestinatarioCompletedEventHandler(object sender, GetCntMessaggioByClienteDestinatarioCompletedEventArgs e);

    public partial class GetCntMessaggioByClienteDestinatarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCntMessaggioByClienteDestinatarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetCntMessaggioByUtenteDestinatarioCompletedEventHandler(object sender, GetCntMessaggioByUtenteDestinatarioCompletedEventArgs e);

    public partial class GetCntMessaggioByUtenteDestinatarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCntMessaggioByUtenteDestinatarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetComuneByNameCompletedEventHandler(object sender, GetComuneByNameCompletedEventArgs e);

    public partial class GetComuneByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetComuneByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetContattiByClienteCompletedEventHandler(object sender, GetContattiByClienteCompletedEventArgs e);

    public partial class GetContattiByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetContattiByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetContattoByIdCompletedEventHandler(object sender, GetContattoByIdCompletedEventArgs e);

    public partial class GetContattoByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetContattoByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    /// <summary>
    /// Same shape as the other pairs: the delegate's second parameter type names the args class
    /// directly below. Renaming one of the two without the other breaks the compile of every event
    /// declared with this delegate.
    /// </summary>
    public delegate void GetDatiGeneraliCompletedEventHandler(object sender, GetDatiGeneraliCompletedEventArgs e);

    public partial class GetDatiGeneraliCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDatiGeneraliCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetDecurtatiProdottiByCodExtClienteCompletedEventHandler(object sender, GetDecurtatiProdottiByCodExtClienteCompletedEventArgs e);

    public partial class GetDecurtatiProdottiByCodExtClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDecurtatiProdottiByCodExtClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetDocumentiByClienteCompletedEventHandler(object sender, GetDocumentiByClienteCompletedEventArgs e);

    public partial class GetDocumentiByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDocumentiByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetDocumentoByIdCompletedEventHandler(object sender, GetDocumentoByIdCompletedEventArgs e);

    public partial class GetDocumentoByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDocumentoByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetLinkDownloadCompletedEventHandler(object sender, GetLinkDownloadCompletedEventArgs e);

    public partial class GetLinkDownloadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Holds whatever the call returned, in the order the service placed it. Any typed reading
        /// of an element must cast it to the expected type and fails with InvalidCastException on a
        /// mismatch.
        /// </summary>
        internal GetLinkDownloadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetLinksProdottoByProdottoCompletedEventHandler(object sender, GetLinksProdottoByProdottoCompletedEventArgs e);

    public partial class GetLinksProdottoByProdottoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLinksProdottoByProdottoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetMainConfigCompletedEventHandler(object sender, GetMainConfigCompletedEventArgs e);

    public partial class GetMainConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMainConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetMessaggioByClienteDestinatarioCompletedEventHandler(object sender, GetMessaggioByClienteDestinatarioCompletedEventArgs e);

    public partial class GetMessaggioByClienteDestinatarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMessaggioByClienteDestinatarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetMessaggioByIdCompletedEventHandler(object sender, GetMessaggioByIdCompletedEventArgs e);

    public partial class GetMessaggioByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMessaggioByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetMessaggioByUtenteDestinatarioCompletedEventHandler(object sender, GetMessaggioByUtenteDestinatarioCompletedEventArgs e);

    public partial class GetMessaggioByUtenteDestinatarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMessaggioByUtenteDestinatarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetMessaggioExtByClienteDestinatarioCompletedEventHandler(object sender, GetMessaggioExtByClienteDestinatarioCompletedEventArgs e);

    public partial class GetMessaggioExtByClienteDestinatarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMessaggioExtByClienteDestinatarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetNazioneByCodiceCompletedEventHandler(object sender, GetNazioneByCodiceCompletedEventArgs e);

    public partial class GetNazioneByCodiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNazioneByCodiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetNazioneByIdCompletedEventHandler(object sender, GetNazioneByIdCompletedEventArgs e);

    public partial class GetNazioneByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNazioneByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetNazioneByNameCompletedEventHandler(object sender, GetNazioneByNameCompletedEventArgs e);

    public partial class GetNazioneByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNazioneByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetOfferteByClienteCompletedEventHandler(object sender, GetOfferteByClienteCompletedEventArgs e);

    public partial class GetOfferteByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOfferteByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProdottiCompletedEventHandler(object sender, GetProdottiCompletedEventArgs e);

    public partial class GetProdottiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Declared partial, so further members for this class can come from another declaration of
        /// the same partial type without touching the constructor or the stored array.
        /// </summary>
        internal GetProdottiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProdottiByCodAttivCompletedEventHandler(object sender, GetProdottiByCodAttivCompletedEventArgs e);

    public partial class GetProdottiByCodAttivCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProdottiByCodAttivCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProdottiByCodExtClienteCompletedEventHandler(object sender, GetProdottiByCodExtClienteCompletedEventArgs e);

    public partial class GetProdottiByCodExtClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProdottiByCodExtClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProdottiFatturatiCompletedEventHandler(object sender, GetProdottiFatturatiCompletedEventArgs e);

    public partial class GetProdottiFatturatiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProdottiFatturatiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProdottoByIdCompletedEventHandler(object sender, GetProdottoByIdCompletedEventArgs e);

    public partial class GetProdottoByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProdottoByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProgettiByClienteCompletedEventHandler(object sender, GetProgettiByClienteCompletedEventArgs e);

    public partial class GetProgettiByClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProgettiByClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetProvinciaByProvCompletedEventHandler(object sender, GetProvinciaByProvCompletedEventArgs e);

    public partial class GetProvinciaByProvCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProvinciaByProvCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetSpedizioneByIdCompletedEventHandler(object sender, GetSpedizioneByIdCompletedEventArgs e);

    public partial class GetSpedizioneByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSpedizioneByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetSpedizioneByIdClienteCompletedEventHandler(object sender, GetSpedizioneByIdClienteCompletedEventArgs e);

    public partial class GetSpedizioneByIdClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSpedizioneByIdClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void GetTitoliCompletedEventHandler(object sender, GetTitoliCompletedEventArgs e);

    public partial class GetTitoliCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTitoliCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void InsertComuneIfNotExistCompletedEventHandler(object sender, InsertComuneIfNotExistCompletedEventArgs e);

    public partial class InsertComuneIfNotExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertComuneIfNotExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void InsertNazioneIfNotExistCompletedEventHandler(object sender, InsertNazioneIfNotExistCompletedEventArgs e);

    public partial class InsertNazioneIfNotExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertNazioneIfNotExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void InsertProvinciaIfNotExistCompletedEventHandler(object sender, InsertProvinciaIfNotExistCompletedEventArgs e);

    public partial class InsertProvinciaIfNotExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertProvinciaIfNotExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void InvokeCompletedEventHandler(object sender, InvokeCompletedEventArgs e);

    public partial class InvokeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Derives from AsyncCompletedEventArgs, not from the framework class of the same name. An
        /// instance of one cannot be cast to the other.
        /// </summary>
        internal InvokeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void IsUtenteEnabledCompletedEventHandler(object sender, IsUtenteEnabledCompletedEventArgs e);

    public partial class IsUtenteEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// As with the other pairs, the stored array is not inspected here. An empty array and a
        /// populated one are treated alike, and interpreting the values is left to whoever reads
        /// results.
        /// </summary>
        internal IsUtenteEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveClienteCompletedEventHandler(object sender, SaveClienteCompletedEventArgs e);

    public partial class SaveClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveClienteByCategoriaCompletedEventHandler(object sender, SaveClienteByCategoriaCompletedEventArgs e);

    public partial class SaveClienteByCategoriaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveClienteByCategoriaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveClienteLoginPswCompletedEventHandler(object sender, SaveClienteLoginPswCompletedEventArgs e);

    public partial class SaveClienteLoginPswCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveClienteLoginPswCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveDocumentoClienteCompletedEventHandler(object sender, SaveDocumentoClienteCompletedEventArgs e);

    public partial class SaveDocumentoClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveDocumentoClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveEmailBlackListCompletedEventHandler(object sender, SaveEmailBlackListCompletedEventArgs e);

    public partial class SaveEmailBlackListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveEmailBlackListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveMessaggioToClientiCompletedEventHandler(object sender, SaveMessaggioToClientiCompletedEventArgs e);

    public partial class SaveMessaggioToClientiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveMessaggioToClientiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveMessaggioToUtentiCompletedEventHandler(object sender, SaveMessaggioToUtentiCompletedEventArgs e);

    public partial class SaveMessaggioToUtentiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveMessaggioToUtentiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveNotaCompletedEventHandler(object sender, SaveNotaCompletedEventArgs e);

    public partial class SaveNotaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveNotaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveOrdineByProductsCompletedEventHandler(object sender, SaveOrdineByProductsCompletedEventArgs e);

    public partial class SaveOrdineByProductsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Arguments are stored exactly as passed. The constructor has no branches, so it never
        /// throws for null, empty or inconsistent combinations, such as an exception together with
        /// cancelled set to true.
        /// </summary>
        internal SaveOrdineByProductsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveProdottiToClienteCompletedEventHandler(object sender, SaveProdottiToClienteCompletedEventArgs e);

    public partial class SaveProdottiToClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveProdottiToClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SaveSpedizioneCompletedEventHandler(object sender, SaveSpedizioneCompletedEventArgs e);

    public partial class SaveSpedizioneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveSpedizioneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void SearchClienteCompletedEventHandler(object sender, SearchClienteCompletedEventArgs e);

    public partial class SearchClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void UpdateMessaggioCompletedEventHandler(object sender, UpdateMessaggioCompletedEventArgs e);

    public partial class UpdateMessaggioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateMessaggioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }

    public delegate void ValidatePermCompletedEventHandler(object sender, ValidatePermCompletedEventArgs e);

    public partial class ValidatePermCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// A new web operation follows the same pattern as every pair here: a delegate taking
        /// (object sender, XCompletedEventArgs e) and a partial args class with a private results
        /// array and an internal constructor forwarding exception, cancelled and userState to the
        /// base.
        /// </summary>
        internal ValidatePermCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    }
}
