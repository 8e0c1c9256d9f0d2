/*
 * Each property reads and writes the base class indexer under its own name, so a property and its
 * key string must stay the same for a value to be kept. The four separator getters pass the stored
 * value through Space before returning it. Save copies every property onto itself and only then
 * saves, so layouts not changed in this run are written back with their current values.
 */
namespace GeoCalc.Properties
{
    /// <summary>
    /// User settings: the four file layouts (columns, extension, separator) kept by
    /// GcFormatoFileDlg, and the Cassini origin last chosen.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that calls from different threads go through
        /// it one at a time; it is created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Mono's settings store trims a separator of one space to an empty string when it saves
        /// or resets it; empty is read back as the space it was.
        /// </summary>
        private static string Space(string csSep)
        {
            // Example: a stored "" or null reads as " ", while ";" reads back unchanged. An empty
            // separator therefore cannot be kept: it always comes back as one space.
            return string.IsNullOrEmpty(csSep) ? " " : csSep;
        }

        /// <summary>
        /// Mono's settings store writes a setting not set in this run as empty: each is set to
        /// its own value before saving, so the layouts not touched keep theirs for the next start.
        /// </summary>
        public override void Save()
        {
            foreach (System.Configuration.SettingsProperty cProperty in Properties)
            {
                // Assigning a value to its own key marks the property as set in this run; the
                // value read is the stored one, or the default if none was stored.
                this[cProperty.Name] = this[cProperty.Name];
            }
            // The base save must come after the loop, or the properties not yet marked would be
            // written as empty.
            base.Save();
        }

        public static Settings Default
        {
            // Every caller gets the same instance, so a change made in one place is seen
            // everywhere before it is saved.
            get { return defaultInstance; }
        }

        /// <summary>
        /// The columns are kept as one comma-joined string; the default names four plane columns.
        /// </summary>
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("Nome,Est,Nord,Quota")]
        public string g_csFormatoInputColonne { get { return (string)this["g_csFormatoInputColonne"]; } set { this["g_csFormatoInputColonne"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(".txt")]
        public string g_csFormatoInputExt { get { return (string)this["g_csFormatoInputExt"]; } set { this["g_csFormatoInputExt"] = value; } }

        /// <summary>
        /// Only the getter goes through Space: setting "" stores "" but reads back as " ".
        /// </summary>
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(" ")]
        public string g_csFormatoInputSep { get { return Space((string)this["g_csFormatoInputSep"]); } set { this["g_csFormatoInputSep"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("Nome,Latitudine (Sessadecimali),Longitudine (Sessadecimali),Quota")]
        public string g_csFormatoInputGeoColonne { get { return (string)this["g_csFormatoInputGeoColonne"]; } set { this["g_csFormatoInputGeoColonne"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(".txt")]
        public string g_csFormatoInputGeoExt { get { return (string)this["g_csFormatoInputGeoExt"]; } set { this["g_csFormatoInputGeoExt"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(" ")]
        public string g_csFormatoInputGeoSep { get { return Space((string)this["g_csFormatoInputGeoSep"]); } set { this["g_csFormatoInputGeoSep"] = value; } }

        /// <summary>
        /// The output plane defaults match the input plane defaults, so a file written with them
        /// can be read back with the default input layout.
        /// </summary>
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("Nome,Est,Nord,Quota")]
        public string g_csFormatoOutputColonne { get { return (string)this["g_csFormatoOutputColonne"]; } set { this["g_csFormatoOutputColonne"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(".txt")]
        public string g_csFormatoOutputExt { get { return (string)this["g_csFormatoOutputExt"]; } set { this["g_csFormatoOutputExt"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(" ")]
        public string g_csFormatoOutputSep { get { return Space((string)this["g_csFormatoOutputSep"]); } set { this["g_csFormatoOutputSep"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("Nome,Latitudine (Sessadecimali),Longitudine (Sessadecimali),Quota")]
        public string g_csFormatoOutputGeoColonne { get { return (string)this["g_csFormatoOutputGeoColonne"]; } set { this["g_csFormatoOutputGeoColonne"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(".txt")]
        public string g_csFormatoOutputGeoExt { get { return (string)this["g_csFormatoOutputGeoExt"]; } set { this["g_csFormatoOutputGeoExt"] = value; } }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue(" ")]
        public string g_csFormatoOutputGeoSep { get { return Space((string)this["g_csFormatoOutputGeoSep"]); } set { this["g_csFormatoOutputGeoSep"] = value; } }

        /// <summary>
        /// The cast requires an int to be stored; the default 0 selects the first origin.
        /// </summary>
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("0")]
        public int g_nOrigineSelIndex { get { return (int)this["g_nOrigineSelIndex"]; } set { this["g_nOrigineSelIndex"] = value; } }
    }
}
