/*
 * Keeps the total station's serial-port choices as per-user settings that survive between AutoCAD
 * sessions. Every caller reads and writes them through the single Default instance, and each
 * property maps to one named entry of the base class's store. Nothing reaches disk until Save is
 * called on that instance; values never saved come back as the defaults in the attributes.
 */
namespace Norrimex.Properties
{
    /// <summary>
    /// The serial port of the real-time total station (port names, baud rate, data bits, parity
    /// and stop bits as the indexes of AnParity and AnStopBits).
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class RealTimeSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the type is first used, and wrapped by Synchronized so that reads and
        /// writes from different threads lock on one object. Default hands out this same instance,
        /// so a change made by one caller is seen by all.
        /// </summary>
        private static RealTimeSettings defaultInstance = ((RealTimeSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RealTimeSettings())));

        public static RealTimeSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Both port names start as empty strings, not null, until a port is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string g_csPortName
        {
            get { return ((string)(this["g_csPortName"])); }
            set { this["g_csPortName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string g_csPortNameWrite
        {
            get { return ((string)(this["g_csPortNameWrite"])); }
            set { this["g_csPortNameWrite"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9600")]
        public int g_nBoundRate
        {
            get { return ((int)(this["g_nBoundRate"])); }
            set { this["g_nBoundRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int g_nDataBits
        {
            get { return ((int)(this["g_nDataBits"])); }
            set { this["g_nDataBits"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int g_nParity
        {
            get { return ((int)(this["g_nParity"])); }
            set { this["g_nParity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int g_nStopBits
        {
            get { return ((int)(this["g_nStopBits"])); }
            set { this["g_nStopBits"] = value; }
        }
    }
}
