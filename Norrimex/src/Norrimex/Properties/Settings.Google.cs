/*
 * Adds a user-scoped GoogleApiKey setting to the Settings class, read and written through the base
 * settings indexer.
 */
namespace Norrimex.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The Google API key written by AnGoogleSettingDlg.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GoogleApiKey
        {
            // The indexer returns object, so the value is cast back to string; the key must match
            // the property name.
            get { return ((string)(this["GoogleApiKey"])); }
            set { this["GoogleApiKey"] = value; }
        }
    }
}
