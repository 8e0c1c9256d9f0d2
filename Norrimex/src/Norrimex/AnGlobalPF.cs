/*
 * Holds one point record from a TAF file: coordinates Nord and Est with their comment and Att
 * value, a Quota with its own comment and AttAlt, and the identification fields Code, CodSez,
 * Foglio, Allegato, NumFiduciale and Particella. Fill parses one fixed-width line into these
 * fields and then sets Nome through GetName. GetName uses GetPrefixFoglio when Foglio is 1000 or
 * more. AnTAFMng.FindPF compares this generated name with the name it searches for. The other
 * constructors build entries from typed values or from an AnPuntoNoto.
 */
using System;

namespace Norrimex
{
    public class AnGlobalPF
    {
        #region Field
        /// <summary>
        /// IsSelected starts true and the general string fields start empty. The identification
        /// strings Particella, Code, CodSez and Allegato start null until Fill sets them.
        /// </summary>
        private bool m_bIsSelected = true;
        private string m_csNome = "";
        private string m_csCommento ="";
        private double m_dEst;
        private double m_dNord;
        private int m_nAttend;
        private string m_csCommAlt = "";
        private double m_dQuota;
        private int m_nAttendAlt;
        // Campi del Dati di identificazione
        private string m_csParticella;
        private int m_nFiduciale;
        private string m_csCode;
        private string m_csCodSez;
        private int m_nFoglio;
        private string m_csAllegato;
        #endregion
        #region Propertyes
        public bool IsSelected {
            get { return m_bIsSelected; }
            set { m_bIsSelected = value; }
        }
        public string Nome {
            get { return m_csNome; }
            set { m_csNome = value; }
        }
        public string Commento { 
            get { return m_csCommento; }
            set { m_csCommento = value; }
        }
        public double Est { 
            get { return m_dEst; }
            set { m_dEst = value; }
        }
        public double Nord {
            get { return m_dNord; }
            set { m_dNord = value; }
        }
        public int Att { 
            get { return m_nAttend; }
            set{ m_nAttend = value; }
        }
        public double Quota {
            get { return m_dQuota; }
            set { m_dQuota = value; }
        }
        public int AttAlt {
            get { return m_nAttendAlt; }
            set { m_nAttendAlt = value; }
        }
        public string CommAlt {
            get { return m_csCommAlt; }
            set { m_csCommAlt = value; }
        }
        // Dati di identificazioni
        public string Particella {
            get { return m_csParticella; }
            set { m_csParticella = value; }
        }
        public int NumFiduciale {
            get { return m_nFiduciale; }
            set { m_nFiduciale = value; }
        }
        public string Code {
            get { return m_csCode; }
            set { m_csCode = value; }
        }
        public string CodSez {
            get { return m_csCodSez; }
            set { m_csCodSez = value; }
        }
        public int Foglio {
            get { return m_nFoglio; }
            set { m_nFoglio = value; }
        }
        public string Allegato {
            get { return m_csAllegato; }
            set { m_csAllegato = value; }
        }
        #endregion

        public AnGlobalPF()
        {
        }
        public AnGlobalPF(string csName)
        {
            m_csNome = csName;
        }
        /// <summary>
        /// Nord comes before Est in this parameter list. The identification fields keep their
        /// defaults, so Nome is used as passed and is not built by GetName.
        /// </summary>
        public AnGlobalPF(string csName, string csComm, double dNord, double dEst, int nAtt,
                                    string csCommAlt, double dQuota, int nAttAlt)
        {
            m_csNome = csName;
            m_csCommento = csComm;
            m_dNord = dNord;
            m_dEst = dEst;
            m_nAttend = nAtt;
            m_csCommAlt = csCommAlt;
            m_dQuota = dQuota;
            m_nAttendAlt = nAttAlt;
        }
        /// <summary>
        /// Copies the name, comment, Nord, Est and Quota from the known point. Att and AttAlt get
        /// the fixed values 52 and 4. Latitudine, Longitudine, Monografia and Gruppo are not
        /// carried over.
        /// </summary>
        public AnGlobalPF(AnPuntoNoto cPuntoNoto) {
            m_csNome = cPuntoNoto.Name;
            m_csCommento = cPuntoNoto.Commento;
            m_dNord = cPuntoNoto.Nord;
            m_dEst = cPuntoNoto.Est;
            m_nAttend = 52;
            m_dQuota = cPuntoNoto.Quota;
            m_nAttendAlt = 4;
        }
                
        /// <summary>
        /// Metodo per il parsing dal file TAF in lettura.
        /// </summary>
        public void Fill(string csInput)
        {
            // Reads one fixed-width record by column offset. The last field ends at character 250,
            // so a shorter line throws ArgumentOutOfRangeException, which is why FindPF skips
            // lines under 250 characters. A blank integer field becomes 0, and any other integer
            // field goes through int.Parse, which throws on non-digit text.
            m_csCode = (csInput.Substring(0, 4)).Trim();
            m_csCodSez = (csInput.Substring(4, 1)).Trim();
            string csTmp = csInput.Substring(6, 4).Trim();
            m_nFoglio = (csTmp == null || csTmp == "") ? 0 : int.Parse(csTmp);
            m_csAllegato = csInput.Substring(11, 1).Trim();
            csTmp = csInput.Substring(13, 4).Trim();
            m_nFiduciale = (csTmp == null || csTmp == "") ? 0 : int.Parse(csTmp);
            m_csParticella = (csInput.Substring(18, 11)).Trim();
            m_csCommento = (csInput.Substring(30, 70)).Trim();            
            csTmp = (csInput.Substring(101, 12)).Trim();
            m_dNord = AnUtility.ConvertToDouble(csTmp);
            csTmp = (csInput.Substring(114, 12)).Trim();
            m_dEst = AnUtility.ConvertToDouble(csTmp);
            csTmp = (csInput.Substring(127, 2)).Trim();
            m_nAttend = (csTmp == null || csTmp == "") ? 0 : int.Parse(csTmp);
            csTmp  = csInput.Substring(130, 4).Trim();            
            csTmp = csInput.Substring(137, 4).Trim();
            csTmp = csInput.Substring(142, 6).Trim();
            m_csCommAlt = (csInput.Substring(165, 70)).Trim();
            csTmp = (csInput.Substring(236, 2)).Trim();
            m_nAttendAlt = (csTmp == null || csTmp == "") ? 0 : int.Parse(csTmp);
            csTmp = (csInput.Substring(239, 11)).Trim();
            m_dQuota = AnUtility.ConvertToDouble(csTmp);
            // Nome is not read from the record. GetName rebuilds it from the fields above, and
            // FindPF matches against this rebuilt name.
            m_csNome = GetName();
        }
        /// <summary>
        /// formatta il nome del punto fiduciale.
        /// </summary>
        public string GetName()
        {
            // Builds "PF", then the fiduciale number padded to two digits, then "/", then Foglio
            // padded to three digits followed by the allegato character ("0" when empty), then
            // "/", then Code and CodSez. Example: NumFiduciale 7, Foglio 12, empty Allegato, Code
            // A123 and empty CodSez give PF07/0120/A123.
            string csFid, csFoglio;
            // sistema il numero del fiduciale
            csFid = NumFiduciale.ToString();
            if (NumFiduciale < 10) csFid = "0" + csFid;
            // allegato
            string csTmp =  "0";
            if (!string.IsNullOrEmpty(m_csAllegato))
                csTmp = m_csAllegato;
            // foglio
            csFoglio = Foglio.ToString();
             if (Foglio < 10) 
                csFoglio = "00" + csFoglio + csTmp;
            else if (Foglio < 100) 
                csFoglio = "0" + csFoglio + csTmp;
            else  if (Foglio < 1000)
                csFoglio = csFoglio + csTmp;
            else {
                // se maggiore di 1000 il numero è del genere 10000..
                // allora il primo 10 viene sostituito con A (codice)
                 string csTmpCode = Foglio.ToString().Substring(0, 2);
                 // For Foglio 10234 the first two digits "10" become "A" and digits three and four
                 // give "23", so this part becomes "A23" plus the allegato character. For 1234 it
                 // becomes "C34".
                 csTmpCode = GetPrefixFoglio(csTmpCode);
                 string csTmp2 = Foglio.ToString().Substring(2, 2);
                 csFoglio = csTmpCode + csTmp2 + csTmp;                 
             }              
            string csCode = Code;           
            string retval = "PF" + csFid + "/" + csFoglio + "/" + csCode + CodSez;
            return retval;
        }
        /// <summary>
        /// Maps the two-digit prefixes "10" to "29" to one letter each, running from A to V without
        /// J and K. Any other prefix is returned unchanged, so the name then keeps both digits.
        /// </summary>
        public string GetPrefixFoglio(string csNum) {
            switch (csNum) {
                case "10":
                    return "A";
                case "11":
                    return "B";
                case "12":
                    return "C";
                case "13":
                    return "D";
                case "14":
                    return "E";
                case "15":
                    return "F";
                case "16":
                    return "G";
                case "17":
                    return "H";
                case "18":
                    return "I";
                case "19":
                    return "L";
                case "20":
                    return "M";
                case "21":
                    return "N";
                case "22":
                    return "O";
                case "23":
                    return "P";
                case "24":
                    return "Q";
                case "25":
                    return "R";
                case "26":
                    return "S";
                case "27":
                    return "T";
                case "28":
                    return "U";
                case "29":
                    return "V";
                default:
                    return csNum;                 
            }
        }        
    }
}
