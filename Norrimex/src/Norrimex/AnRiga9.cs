/*
 * Holds eight strings exposed as properties, set together through SetRiga9 or the matching
 * constructor. SetTipologia can then overwrite the two update-type fields from an AnData entry.
 * PrecLin and PrecAng start at "10" and "100" and keep those values unless a non-empty replacement
 * is given.
 */
using System;

namespace Norrimex
{
    public class AnRiga9
    {
        private String m_csQuota = "";
        private String m_csPrecLin = "10";
        private String m_csPrecAng = "100";
        private String m_csEstMedia = "";
        private String m_csVersion = "";
        private String m_csTipoAgg = "";
        private String m_csTipoAttoAgg = "";
        private String m_csNote = "";
        public String Quota
        {
            get { return m_csQuota; }
            set { m_csQuota = value; }
        }
        public String PrecLin
        {
            get { return m_csPrecLin; }
            set { m_csPrecLin = value; }
        }
        public String PrecAng
        {
            get { return m_csPrecAng; }
            set { m_csPrecAng = value; }
        }
        public String EstMedia
        {
            get { return m_csEstMedia; }
            set { m_csEstMedia = value; }
        }
        public String Version
        {
            get { return m_csVersion; }
            set { m_csVersion = value; }
        }
        public String TipoAgg
        {
            get { return m_csTipoAgg; }
            set { m_csTipoAgg = value; }
        }
        public String TipoAttoAgg
        {
            get { return m_csTipoAttoAgg; }
            set { m_csTipoAttoAgg = value; }
        }
        public String Note
        {
            get { return m_csNote; }
            set { m_csNote = value; }
        }
        public AnRiga9()
        {
            m_csQuota = "";
            m_csPrecLin = "10";
            m_csPrecAng = "100";
            m_csEstMedia = "";
            m_csVersion = "";
            m_csTipoAgg = "";
            m_csTipoAttoAgg = "";
            m_csNote = "";
        }

        /// <summary>
        /// The field initializers run first, so precision arguments that are null or empty leave
        /// "10" and "100" in place.
        /// </summary>
        public AnRiga9(String csQuota,String csPrecLin,String csPrecAng,String csEstMedia,String csVer, String csTipoAgg,String csTipoAttoAgg,String csNote)
        {
            SetRiga9(csQuota, csPrecLin, csPrecAng, csEstMedia, csVer, csTipoAgg, csTipoAttoAgg, csNote);
        }

        public void SetRiga9(String csQuota, String csPrecLin, String csPrecAng, String csEstMedia,
            String csVer, String csTipoAgg, String csTipoAttoAgg, String csNote)
        {
            // Every field other than the two precisions takes its argument as given, null
            // included.
            m_csQuota = csQuota;
            if (!string.IsNullOrEmpty(csPrecLin))
            {
                m_csPrecLin = csPrecLin;
            }
            if (!string.IsNullOrEmpty(csPrecAng))
            {
                m_csPrecAng = csPrecAng;
            }
            m_csEstMedia = csEstMedia;
            m_csVersion = csVer;
            //Tipo aggiornamento
            m_csTipoAgg = csTipoAgg;
            //Dettaglio Tipo aggiornamento
            m_csTipoAttoAgg = csTipoAttoAgg;
            //Note
            m_csNote = csNote;
            if (string.IsNullOrEmpty(csVer))
            {
                csVer = "PREGEO 10.00-G,Stda 1.08";
            }
        }

        public void SetTipologia(AnData cTipologia)
        {
            // An entry whose Value2 is "P9" sets the update type straight from Value and clears
            // the detail. Any other entry stores its Name as "DettaglioTipoAgg=" followed by the
            // name. It also cuts a Value that starts with "16" or "13" down to those two
            // characters, so "13B" becomes "13", while other values are kept whole.
            if (cTipologia.Value2.ToString()=="P9")
            {
                m_csTipoAgg = cTipologia.Value.ToString();
                m_csTipoAttoAgg = "";                
                return;
            }
            m_csTipoAttoAgg = "DettaglioTipoAgg=" + cTipologia.Name.ToString();
            m_csTipoAgg = cTipologia.Value.ToString();            
            if (m_csTipoAgg.StartsWith("16"))
            {
                m_csTipoAgg = "16";
                return;
            }
            if (m_csTipoAgg.StartsWith("13"))
            {
                m_csTipoAgg = "13";
            }
        }
    }
}
