/*
 * Typed settings reached through one shared instance, Default. The two user-scoped strings start
 * empty and are kept per user. The four application-scoped addresses take the default from their
 * attribute unless the host's configuration gives another value.
 */
using System.Configuration;

namespace TalteVia.Properties
{
    /// <summary>
    /// Impostazioni della libreria: ultima provincia/comune scelti (utente) e indirizzi dei siti
    /// (applicazione; il valore predefinito è quello del codice, il file .config dell'host lo può
    /// cambiare).
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through Default are
        /// thread-safe.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string g_csProvincia
        {
            get { return ((string)(this["g_csProvincia"])); }
            set { this["g_csProvincia"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string g_csComune
        {
            get { return ((string)(this["g_csComune"])); }
            set { this["g_csComune"] = value; }
        }

        /// <summary>
        /// Assigning an application-scoped setting changes it only in memory, because Save writes
        /// user-scoped values alone.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://wwwt.agenziaentrate.gov.it/servizi/UfficiProvinciali/Province")]
        public string DawnloadTAFUrl
        {
            get { return ((string)(this["DawnloadTAFUrl"])); }
            set { this["DawnloadTAFUrl"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://www1.agenziaentrate.gov.it")]
        public string SitoAgenziaTerritorio
        {
            get { return ((string)(this["SitoAgenziaTerritorio"])); }
            set { this["SitoAgenziaTerritorio"] = value; }
        }

        /// <summary>
        /// A format string: string.Format must fill {0}, {1} and {2}, which become the csPF,
        /// csFoglio and csCom query values.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://www.pointsearch.example/SearchPF2.aspx?csPF={0}&csFoglio={1}&csCom={2}")]
        public string FindTalteViaUrl
        {
            get { return ((string)(this["FindTalteViaUrl"])); }
            set { this["FindTalteViaUrl"] = value; }
        }

        /// <summary>
        /// The address ends at "listpf=", so the list is appended directly after it.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://www.pfmappe.example/Embedded.aspx?listpf=")]
        public string MappaPFUrl
        {
            get { return ((string)(this["MappaPFUrl"])); }
            set { this["MappaPFUrl"] = value; }
        }
    }
}
