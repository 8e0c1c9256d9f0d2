/*
 * Holds nine values: Anno, Protocollo, CodeComune, Foglio, Mappale, Tecnico, Qualifica, Provincia
 * and a Categoria from Enums.TipoCategoria. Every value except Categoria is a string, so Foglio
 * here is text, unlike the integer Foglio of AnGlobalPF. SetRiga0 overwrites all nine values in
 * one call, and the full constructor uses it too.
 */
namespace Norrimex
{
    public class AnRiga0 
    {
        /// <summary>
        /// Both the field initializers and the parameterless constructor set every string to "". A
        /// new instance therefore holds null only if SetRiga0 is passed null.
        /// </summary>
        private string m_csAnno = "";
        private string m_csProtocollo = "";
        private string m_csCodeComune = "";
        private string m_csFoglio = "";
        private string m_csMappale = "";
        private string m_csTecnico = "";
        private string m_csProf = "";
        private string m_csProvincia = "";
        private Enums.TipoCategoria.eTipoCategoria m_eCategoria;
        #region Propertyies
        public string Anno {
            get { return m_csAnno; }
            set { m_csAnno = value; }
        }
        public string Protocollo {
            get { return m_csProtocollo; }
            set { m_csProtocollo = value; }
        }
        public string CodeComune {
            get { return m_csCodeComune; }
            set { m_csCodeComune = value; }
        }
        public string Foglio {
            get { return m_csFoglio; }
            set { m_csFoglio = value; }
        }
        public string Mappale {
            get { return m_csMappale; }
            set { m_csMappale = value; }
        }
        public string Tecnico {
            get { return m_csTecnico; }
            set { m_csTecnico = value; }
        }
        /// <summary>
        /// Qualifica reads and writes m_csProf, and the constructor and SetRiga0 name the matching
        /// argument csProf.
        /// </summary>
        public string Qualifica {
            get { return m_csProf; }
            set { m_csProf = value; }
        }
        public string Provincia {
            get { return m_csProvincia; }
            set { m_csProvincia = value; }
        }
        public Enums.TipoCategoria.eTipoCategoria Categoria { 
            get { return m_eCategoria; }
            set { m_eCategoria = value; }
        }
        #endregion
        #region Contructors
        public AnRiga0() {
            m_csAnno = "";
            m_csProtocollo = "";
            m_csCodeComune = "";
            m_csFoglio = "";
            m_csMappale = "";
            m_csTecnico = "";
            m_csProf = "";
            m_csProvincia = "";
            // Categoria is set to Ordinaria here. The field initializer alone would leave it at
            // the enum's zero value.
            m_eCategoria = Enums.TipoCategoria.eTipoCategoria.Ordinaria;
        }
        public AnRiga0(string csAnno, string csProt, string csCodeCom, string csFoglio,
                       string csMappale, string csTecnico, string csProf, string csProv,
                       Enums.TipoCategoria.eTipoCategoria eCategoria)
        {
            // Delegates to SetRiga0 so both paths assign the same nine fields. Values are stored
            // as given, null included.
            SetRiga0(csAnno, csProt, csCodeCom, csFoglio,
                       csMappale, csTecnico, csProf, csProv, eCategoria);
        }
        #endregion
        #region SetMMethods
        public void SetRiga0(string csAnno, string csProt, string csCodeCom, string csFoglio,
                       string csMappale, string csTecnico, string csProf, string csProv,
                       Enums.TipoCategoria.eTipoCategoria eCategoria)
        {
            m_csAnno = csAnno;
            m_csProtocollo = csProt;
            m_csCodeComune = csCodeCom;
            m_csFoglio = csFoglio;
            m_csMappale = csMappale;
            m_csTecnico = csTecnico;
            m_csProf = csProf;
            m_csProvincia = csProv;
            m_eCategoria = eCategoria;
        }
        #endregion
    }
}
