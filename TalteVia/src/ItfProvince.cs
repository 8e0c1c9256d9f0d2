/*
 * Holds a province as a pair of strings, Sigla and Name, which the constructor sets and the
 * properties can later replace.
 */
namespace TalteVia
{
    internal class ItfProvince
    {
        private string m_csSigla;	
        private string m_csNome;	
        
        public string Sigla
        {
            get { return m_csSigla; }
            set { m_csSigla = value; }
        }

        public string Name
        {
            get { return m_csNome; }
            set { m_csNome = value; }
        }

        public ItfProvince(string csSigla, string csName)
        {
            Sigla = csSigla;
            Name = csName;
        }
    }
}
