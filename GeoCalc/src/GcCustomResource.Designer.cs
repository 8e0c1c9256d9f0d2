namespace GeoCalc {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse di tipo Strongly-typed per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere associazioni, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GcCustomResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GcCustomResource() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GeoCalc.GcCustomResource", typeof(GcCustomResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse di tipo Strongly-typed.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GAUSS-BOAGA EST.
        /// </summary>
        internal static string m_lblCartGeo {
            get {
                return ResourceManager.GetString("m_lblCartGeo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GEO-GAUSS.
        /// </summary>
        internal static string m_lblGaussGeo {
            get {
                return ResourceManager.GetString("m_lblGaussGeo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Convert WGS84 Into Gauss-Boaga.
        /// </summary>
        internal static string m_lblGaussGeoDesr {
            get {
                return ResourceManager.GetString("m_lblGaussGeoDesr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GEO-CARTESIANE.
        /// </summary>
        internal static string m_lblGeoCart {
            get {
                return ResourceManager.GetString("m_lblGeoCart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GAUSS-BOAGA EST.
        /// </summary>
        internal static string m_lblGeoGauss {
            get {
                return ResourceManager.GetString("m_lblGeoGauss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Convert WGS84 Into Gauss-Boaga.
        /// </summary>
        internal static string m_lblGeoGaussDesr {
            get {
                return ResourceManager.GetString("m_lblGeoGaussDesr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UTM.
        /// </summary>
        internal static string m_lblGeoUTM {
            get {
                return ResourceManager.GetString("m_lblGeoUTM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Convert WGS84 Into UTM.
        /// </summary>
        internal static string m_lblGeoUTMDescr {
            get {
                return ResourceManager.GetString("m_lblGeoUTMDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SESSAGESIMALE&lt;-&gt;SESSADECIMALE.
        /// </summary>
        internal static string m_lblSessgSessd {
            get {
                return ResourceManager.GetString("m_lblSessgSessd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a UTM&lt;-&gt;WGS84.
        /// </summary>
        internal static string m_lblUTMGeo {
            get {
                return ResourceManager.GetString("m_lblUTMGeo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Convert UTM To WGS84.
        /// </summary>
        internal static string m_lblUTMGeoDescr {
            get {
                return ResourceManager.GetString("m_lblUTMGeoDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alt. non valido.
        /// </summary>
        internal static string m_msgAltErr {
            get {
                return ResourceManager.GetString("m_msgAltErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coordinata Est non valida.
        /// </summary>
        internal static string m_msgCoordEErr {
            get {
                return ResourceManager.GetString("m_msgCoordEErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coordinata Nord non valida.
        /// </summary>
        internal static string m_msgCoordNErr {
            get {
                return ResourceManager.GetString("m_msgCoordNErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coordinata Cartesiana X non valida.
        /// </summary>
        internal static string m_msgCoordXErr {
            get {
                return ResourceManager.GetString("m_msgCoordXErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coordinata Cartesiana Y non valida.
        /// </summary>
        internal static string m_msgCoordYErr {
            get {
                return ResourceManager.GetString("m_msgCoordYErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Coordinata Cartesiana Z non valida.
        /// </summary>
        internal static string m_msgCoordZErr {
            get {
                return ResourceManager.GetString("m_msgCoordZErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Latitudine non corretta.
        /// </summary>
        internal static string m_msgLatErr {
            get {
                return ResourceManager.GetString("m_msgLatErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Longitudine non corretta.
        /// </summary>
        internal static string m_msgLongErr {
            get {
                return ResourceManager.GetString("m_msgLongErr", resourceCulture);
            }
        }
    }
}
