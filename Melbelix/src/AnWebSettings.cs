using System.Collections.Generic;
using System.Configuration;

namespace Melbelix
{
    /// <summary>
    /// Web addresses of the services Melbelix calls. Each is read from the host's appSettings
    /// ("Melbelix.&lt;name&gt;"), else from Values (set by the host at run time), else it keeps the
    /// default its caller gives.
    /// </summary>
    public static class AnWebSettings
    {
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static string Get(string csName, string csDefault)
        {
            string csValue;
            if (Values.TryGetValue(csName, out csValue) && !string.IsNullOrEmpty(csValue))
                return csValue;
            csValue = ConfigurationManager.AppSettings["Melbelix." + csName];
            return string.IsNullOrEmpty(csValue) ? csDefault : csValue;
        }
    }
}
