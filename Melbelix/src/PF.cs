using System;

namespace Melbelix
{
    public class PF
    {
        /// <summary>
        /// Define name of the pf
        /// </summary>
        public String m_csPFName;
        /// <summary>
        /// Define latitude
        /// </summary>
        public String m_csLatitude;
        /// <summary>
        /// Define the longitude
        /// </summary>
        public String m_csLoncitude;
        /// <summary>
        /// Define the double lat
        /// </summary>
        public double m_dLat;
        /// <summary>
        /// Define the double lon
        /// </summary>
        public double m_dLong;

        /// <summary>
        /// Return the name of the pf
        /// </summary>
        /// <param name="csPF">NR PF Ex.1</param>
        /// <param name="csFoglio">FOGLIO 14N</param>
        /// <param name="csAlleg">ALLEGATI 1B</param>
        /// <param name="csCod">COD 802</param>
        /// <returns>PF/foglioalleg/cod</returns>
        public static String GetPFName(String csPF, String csFoglio,
            String csAlleg, String csCod)
        {
            
            // The "PF" prefix is added only when a number is given, but both separators are always
            // added. For example, ("1","14N","1B","802") gives "PF1/14N1B/802", and an empty
            // number gives "/14N1B/802".
            String csPFReturn = (!String.IsNullOrEmpty(csPF)) ? "PF" + csPF : "";

            csPFReturn += "/" + csFoglio + csAlleg + "/" + csCod;

            return csPFReturn;
        }

        public PF()
        { 
        }

        public PF(String csLat, String csLong, String csNamePf)
        {
            Create(csLat, csLong, csNamePf);
        }

        public PF(String csLat, String csLong)
        {
            // With no name given, the name is built from the raw coordinate strings.
            Create(csLat, csLong, "pf on Lat: " + csLat + " ; Long: " + csLong);
        }

        private void Create(String csLat, String csLong, String csNamePf)
        {
            m_csLatitude = csLat;
            m_csLoncitude = csLong;
            m_dLat = AnCommon.ConvertToDouble(csLat);
            m_dLong = AnCommon.ConvertToDouble(csLong);

            m_csPFName = csNamePf;
        }

        public bool HasLatELong()
        {
            // True only when both coordinate strings are set.
            if(!String.IsNullOrEmpty(m_csLatitude) && !String.IsNullOrEmpty(m_csLoncitude))
                return true;

            return false;
        }

    }
}
