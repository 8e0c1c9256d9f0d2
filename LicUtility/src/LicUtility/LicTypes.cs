// Own types of LicUtility that the files use and no file holds: the status codes of the licence
// and customer services, the licence record, the CRC variants, the MAC and web-reference helpers.
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace LicStatus
{
    /// <summary>
    /// Status of the customer-service calls. norneVel casts the evriLix status to this type by
    /// number, so the order matches LicUtility.evriLix.eStatus.
    /// </summary>
    public enum eStatus
    {
        SUCCESS,
        INVALID_COD_CLIENTE,
        STRING_REQUIRED,
        GENERIC_ERROR,
        INVALID_ID,
    }
}

namespace LicUtility.LicService
{
    /// <summary>
    /// Status of the licence service.
    /// </summary>
    public enum eStatus
    {
        SUCCESS,
        OBJ_REQUIRED,
        GENERIC_ERROR,
    }

    public enum LicenseType
    {
        Demo,
        Full,
    }

    /// <summary>
    /// A licence row of the licence service.
    /// </summary>
    public class LicenseObj
    {
        public bool BActivated { get; set; }
    }
}

namespace LicUtility
{
    public enum CRCCode
    {
        CRC12,
        CRC16,
        CRC_CCITT,
        CRC32,
    }

    public class LicString
    {
        public const string C_ERROR = "Custom Error: ";
    }

    public class LicHdwSupp
    {
        /// <summary>
        /// MAC address of the first network card that is up and not loopback; false when there is
        /// none.
        /// </summary>
        public static bool GetMac(out string csMac)
        {
            csMac = string.Empty;
            NetworkInterface cNic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            if (cNic == null)
                return false;
            csMac = cNic.GetPhysicalAddress().ToString();
            return true;
        }
    }

    public class Help
    {
        /// <summary>
        /// Address of the evriLix web service, from the setting LicUtility_evriLix_Service.
        /// </summary>
        public static string GetWebRef()
        {
            return global::LicUtility.Properties.Settings.Default.LicUtility_evriLix_Service;
        }
    }
}

namespace LicUtility.Properties
{
    /// <summary>
    /// Settings of LicUtility; the address can be set in the application's config file.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/evriLix/Service.asmx")]
        public string LicUtility_evriLix_Service
        {
            get { return ((string)(this["LicUtility_evriLix_Service"])); }
            set { this["LicUtility_evriLix_Service"] = value; }
        }
    }
}
