/*
 * Holds a Name and Url pair of strings, which the constructor sets together and matching
 * properties can read or replace.
 */
namespace TalteVia
{
    internal class ItfTAFMono
    {
        private string m_csName;	
        private string m_csUrl;

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        public string Url
        {
            get { return m_csUrl; }
            set { m_csUrl = value; }
        }

        public ItfTAFMono(string csName, string csUrl)
        {
            m_csName = csName;
            m_csUrl = csUrl;
        }
    }
}
