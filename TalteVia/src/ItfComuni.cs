/*
 * Holds one municipality row: province code, name and code as passed to the constructor, plus a
 * Description that callers fill in separately.
 */
using System.Windows.Forms;

namespace TalteVia
{
    internal class ItfComuni
    {
        private string m_csNome = "";
        private string m_csDescription = "";

        public ItfComuni(string csProv,string csName ,string csCode)
        {
            this.SiglaProv = csProv;
            this.Code = csCode;
            this.Name = csName;
        }

        private string m_csProvincia;
        private string m_csCodice;

        public string SiglaProv
        {
            get { return m_csProvincia; }
            set { m_csProvincia = value; }
        }

        public string Code
        {
            get { return m_csCodice; }
            set { m_csCodice = value; }
        }

        public string Name
        {
            get { return m_csNome; }
            set { m_csNome = value; }
        } 


        /// <summary>
        /// Empty string until set; GetComuni in ItfDbManagement sets it to the name followed by the
        /// code in parentheses.
        /// </summary>
        public string Description
        {
            get { return m_csDescription; }
            set { m_csDescription = value; }
        }        
    }
}
