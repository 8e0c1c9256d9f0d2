/*
 * Holds one survey point record and converts it between a fixed-width text line and typed fields.
 * Fill cuts a line at fixed columns into the fields, and CreateLine writes most of them back at
 * the same columns, padding each to its width. PF, Name and NameMono build labels from the point
 * number, the sheet and annex, and the code and section. Sheets of 1000 and above are shortened
 * through GetPrefixFoglio. GetDataAgg formats the stored update number, and GetUrlFileMonografie
 * builds a query address from database lookups on the code and section.
 */
using System;

namespace TalteVia
{
    /// <summary>
    /// One survey point record. Fill reads it from a fixed-width line and CreateLine writes it back
    /// in the same column layout.
    /// </summary>
    public class ItfTAF
    {
        /// <summary>
        /// Starts null, unlike most string fields, which start empty. The concatenations in Name,
        /// NameMono and CreateLine treat a null code as nothing.
        /// </summary>
        private string m_csCode;
        private string m_csCodSez;
        private int m_nFoglio = 0;
        private string m_csAllegato = "";
        private string m_csParticella = "";
        private int m_nFiduciale = 0;
        /// <summary>
        /// CreateLine upper-cases this and MonAlt, so lower-case text read by Fill is written back
        /// in upper case.
        /// </summary>
        private string m_csMonPlan = "";
        private double m_dNord = 0;
        private double m_dEst = 0;
        private int m_nAttend = 0;
        private int m_nFoglioOrg = 0;
        private string m_csAllFoglioOrg = "";
        private int m_nFidOrg = 0;
        /// <summary>
        /// The update number as read from six columns. Stored as an int, it loses any leading zero,
        /// which is why GetDataAgg handles both five and six digits.
        /// </summary>
        private int m_nDataAgg = 0;
        private string m_csCausAgg = "";
        private string m_csMonAlt = "";
        private int m_nAttAlt = 0;
        private double m_dQuota = 0;
        /// <summary>
        /// Latitude and longitude change only through their properties. Fill does not read them and
        /// CreateLine does not write them.
        /// </summary>
        private double m_dLatitudine = 0;
        private double m_dLongitudine = 0;

        public string CsCode
        {
            get { return m_csCode; }
            set { m_csCode = value; }
        }

        public string CsCodSez
        {
            get { return m_csCodSez; }
            set { m_csCodSez = value; }
        }

        public int NFoglio
        {
            get { return m_nFoglio; }
            set { m_nFoglio = value; }
        }

        public string CsAllegato
        {
            get { return m_csAllegato; }
            set { m_csAllegato = value; }
        }

        public string CsParticella
        {
            get { return m_csParticella; }
            set { m_csParticella = value; }
        }

        public int NFiduciale
        {
            get { return m_nFiduciale; }
            set { m_nFiduciale = value; }
        }

        public string CsMonPlan
        {
            get { return m_csMonPlan; }
            set { m_csMonPlan = value; }
        }

        public double DNord
        {
            get { return m_dNord; }
            set { m_dNord = value; }
        }

        public double DEst
        {
            get { return m_dEst; }
            set { m_dEst = value; }
        }

        public int NAttend
        {
            get { return m_nAttend; }
            set { m_nAttend = value; }
        }

        public int NFoglioOrg
        {
            get { return m_nFoglioOrg; }
            set { m_nFoglioOrg = value; }
        }

        public string CsAllFoglioOrg
        {
            get { return m_csAllFoglioOrg; }
            set { m_csAllFoglioOrg = value; }
        }

        public int NFidOrg
        {
            get { return m_nFidOrg; }
            set { m_nFidOrg = value; }
        }

        public int NDataAgg
        {
            get { return m_nDataAgg; }
            set { m_nDataAgg = value; }
        }

        public string CsCausAgg
        {
            get { return m_csCausAgg; }
            set { m_csCausAgg = value; }
        }

        public string CsMonAlt
        {
            get { return m_csMonAlt; }
            set { m_csMonAlt = value; }
        }

        public int NAttAlt
        {
            get { return m_nAttAlt; }
            set { m_nAttAlt = value; }
        }

        public double DQuota
        {
            get { return m_dQuota; }
            set { m_dQuota = value; }
        }

        public double DLatitudine
        {
            get { return m_dLatitudine; }
            set { m_dLatitudine = value; }
        }

        public double DLongitudine
        {
            get { return m_dLongitudine; }
            set { m_dLongitudine = value; }
        }

        public string PF
        {
            get 
            {
                // Point numbers below 10 are padded to two digits: 7 gives "PF07", and 123 gives
                // "PF123".
                string csNumFid = NFiduciale.ToString();
                if (NFiduciale < 10)
                {
                    csNumFid = "0" + csNumFid;
                }
                return "PF" + csNumFid;
            }
        }

        /// <summary>
        /// Same "PF&lt;point&gt;/&lt;sheet&gt;&lt;annex&gt;/&lt;code&gt;&lt;section&gt;" format as
        /// ItfDist.NamePF1, with no setter.
        /// </summary>
        public string Name
        {
            get
            {
                string csNumFid = NFiduciale.ToString();
                if (NFiduciale < 10)
                {
                    csNumFid = "0" + csNumFid;
                }

                string csAllegato = "0";
                if(!string.IsNullOrEmpty(m_csAllegato))
                {
                    csAllegato = m_csAllegato;
                }

                string csNumFoglio = NFoglio.ToString();
                if (NFoglio < 10)
                {
                    csNumFoglio = "00" + csNumFoglio + csAllegato;
                }
                else if(NFoglio < 100)
                {
                    csNumFoglio = "0" + csNumFoglio + csAllegato;
                }
                else if (NFoglio < 1000)
                {
                    csNumFoglio = csNumFoglio + csAllegato;
                }
                else
                {
                    // Only four digits are kept. A leading pair of 10 to 29 becomes one letter, so
                    // 1234 gives "B34" plus the annex. Any other pair stays as two digits, so 3456
                    // gives "3456" plus the annex, one character longer.
                    string prefix = NFoglio.ToString().Substring(0, 2);
                    prefix = GetPrefixFoglio(prefix);
                    string restoFoglio = NFoglio.ToString().Substring(2, 2);
                    csNumFoglio = prefix + restoFoglio + csAllegato;
                }
                string csFidCode = CsCode;
                
                return "PF" + csNumFid + "/" + csNumFoglio + "/" + csFidCode + CsCodSez;
            }
        }
        //-----------------------------------------------------------------------------
        public string NameMono
        {
            get
            {
                // Uses the same parts as Name in a different order: code and section, then sheet,
                // then point, joined by '-'. Code "A123" with no section, sheet 45 with no annex,
                // and point 7 give "A123-0450-07".
                string csNumFid = NFiduciale.ToString();
                if (NFiduciale < 10)
                {
                    csNumFid = "0" + csNumFid;
                }

                string csAllegato = "0";
                if (!string.IsNullOrEmpty(m_csAllegato))
                {
                    csAllegato = m_csAllegato;
                }

                string csNumFoglio = NFoglio.ToString();
                if (NFoglio < 10)
                {
                    csNumFoglio = "00" + csNumFoglio + csAllegato;
                }
                else if (NFoglio < 100)
                {
                    csNumFoglio = "0" + csNumFoglio + csAllegato;
                }
                else if (NFoglio < 1000)
                {
                    csNumFoglio = csNumFoglio + csAllegato;
                }
                else
                {
                    string prefix = NFoglio.ToString().Substring(0, 2);
                    prefix = GetPrefixFoglio(prefix);
                    string restoFoglio = NFoglio.ToString().Substring(2, 2);
                    csNumFoglio = prefix + restoFoglio + csAllegato;
                }
                string csFidCode = CsCode;

                return csFidCode + CsCodSez + "-" + csNumFoglio + "-" + csNumFid;
            }

        }
        //-----------------------------------------------------------------------------
        public string GetPrefixFoglio(string csNum)
        {
            // Uses the same mapping as ItfDist.GetPrefixFoglio: "10" to "29" become A to V with J
            // and K skipped, and any other input comes back unchanged.
            switch (csNum)
            {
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
        //-----------------------------------------------------------------------------
        public string GetDataAgg()
        {
            // Six digits split 2-2-2, so 123456 gives "12/34/56". Five digits split 1-2-2, so
            // 12345 gives "1/23/45". Fewer than five give an empty string. Seven or more digits
            // take the 1-2-2 path on their first five digits.
            string csDate = NDataAgg.ToString();
            if(csDate.Length < 5)
            {
                return "";
            }
            else if(csDate.Length == 6)
            {
                string d = csDate.Substring(0, 2);
                string m = csDate.Substring(2, 2);
                string y = csDate.Substring(4, 2);
                return d + "/" + m + "/" + y;
            }
            string day = csDate.Substring(0, 1);
            string month = csDate.Substring(1, 2);
            string year = csDate.Substring(3, 2);
            return day + "/" + month + "/" + year;
        }
        //-----------------------------------------------------------------------------
        public void Fill(string csInput)
        {
            // Columns are zero-based, and the single column between two fields is skipped. The
            // line needs at least 251 characters, because Quota ends there; a shorter line makes
            // Substring throw. Blank integer fields become 0, and non-numeric ones make int.Parse
            // throw.
            m_csCode = csInput.Substring(0, 4).Trim();
            m_csCodSez = csInput.Substring(4, 1).Trim();

            string tmp = csInput.Substring(6, 4).Trim();
            m_nFoglio = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csAllegato = csInput.Substring(11, 1).Trim();

            tmp = csInput.Substring(13, 4).Trim();
            m_nFiduciale = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);
            
            m_csParticella = csInput.Substring(18, 11).Trim();

            m_csMonPlan = csInput.Substring(30, 70).Trim();

            tmp = csInput.Substring(101, 12).Trim();
            m_dNord = ItfUtil.ConvertToDouble(tmp);

            tmp = csInput.Substring(114, 12).Trim();
            m_dEst = ItfUtil.ConvertToDouble(tmp);

            tmp = csInput.Substring(127, 2).Trim();
            m_nAttend = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            // The origin sheet, its annex, the origin point, the update number and the cause are
            // read from here on. CreateLine leaves their columns blank.
            tmp = csInput.Substring(130, 4).Trim();
            m_nFoglioOrg = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csAllFoglioOrg = csInput.Substring(135, 1).Trim();

            tmp = csInput.Substring(137, 4).Trim();
            m_nFidOrg = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            tmp = csInput.Substring(142, 6).Trim();
            m_nDataAgg = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csCausAgg = csInput.Substring(149, 15).Trim();

            m_csMonAlt = csInput.Substring(165, 70).Trim();

            tmp = csInput.Substring(236, 2).Trim();
            m_nAttAlt = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            tmp = csInput.Substring(239, 12).Trim();
            m_dQuota = ItfUtil.ConvertToDouble(tmp);
        }
        //-----------------------------------------------------------------------------
        public string CreateLine()
        {
            // Builds the line by appending each field and then padding with spaces up to the next
            // field's start column; each "<= n" loop brings the length to n + 1. A field longer
            // than its slot is not cut, so it pushes every later column to the right.
            string line = "";
            
            line = m_csCode + m_csCodSez;
            // Pads to six characters so that the sheet field starts at column 6.
            for (int i = line.Length; i <= 5; i++)
            {
                line += " ";
            }

            // Foglio
            string field = m_nFoglio.ToString();
            // The sheet is right-aligned in four columns and followed by a space, so 45 gives "
            // 45 ". The line is then 11 long, so the annex lands at column 11, where Fill reads
            // it.
            for (int i = field.Length; i < 4; i++)
            {
                line += " ";
            }
            line += field + " ";

            // Allegato
            line += m_csAllegato;
            // Pads to length 13, so the point number fills columns 13 to 16 as Fill expects.
            for (int i = line.Length; i <= 12; i++)
            {
                line += " ";
            }

            // Fiduciale
            field = m_nFiduciale.ToString();
            for (int i = field.Length; i < 4; i++)
            {
                line += " ";
            }
            line += field + " ";

            // Particella
            line += m_csParticella;
            // Pads to 30, the start of MonPlan. A parcel of up to 12 characters keeps the layout.
            for (int i = line.Length; i <= 29; i++)
            {
                line += " ";
            }

            // MonPlan
            line += m_csMonPlan.ToUpper();
            // Pads to 101, where Nord starts. MonPlan can take up to 71 characters before later
            // columns shift.
            for (int i = line.Length; i <= 100; i++)
            {
                line += " ";
            }

            // Nord
            field = m_dNord.ToString("f3");
            // Writes three decimals with the current culture's separator, right-aligned in 12
            // columns. Under a culture that uses a point, 1234.5 gives "    1234.500".
            for (int i = field.Length; i < 12; i++)
            {
                line += " ";
            }
            line += field + " ";

            // Est
            field = m_dEst.ToString("f3");
            for (int i = field.Length; i < 12; i++)
            {
                line += " ";
            }
            line += field + " ";

            //NAttend
            field = m_nAttend.ToString();
            for (int i = field.Length; i < 2; i++)
            {
                line += " ";
            }
            // NAttend has no trailing space, so the line is 129 long here. The 36 blanks below
            // bring it to 165, where MonAlt starts, and leave columns 129 to 164 empty, which are
            // the origin and update fields that Fill reads.
            line += field;

            // 36 spazi tra NAttend e MonAlt
            for (int i = 0; i < 36; i++)
            {
                line += " ";
            }

            // MonAlt
            line += m_csMonAlt.ToUpper();
            // Pads to 236, so NAttAlt sits at columns 236 and 237, as Fill reads it.
            for (int i = line.Length; i <= 235; i++)
            {
                line += " ";
            }

            // NAttAlt
            field = m_nAttAlt.ToString();
            for (int i = field.Length; i < 2; i++)
            {
                line += " ";
            }
            line += field + " ";

            //Quota
            field = m_dQuota.ToString("f3");
            for (int i = field.Length; i < 12; i++)
            {
                line += " ";
            }
            // When every field fits its slot, Quota ends the line at length 251, matching the
            // length Fill needs.
            line += field;

            return line;
        }
        //-----------------------------------------------------------------------------
        public string GetUrlFileMonografie()
        {
            ItfDbManagement dbMng = new ItfDbManagement();
            ItfProvince prov;
            // The province is looked up with the code and section joined. If that lookup fails,
            // the result is empty and the municipality is never queried.
            if (!dbMng.GetProvinciaFromComune(CsCode + CsCodSez, out prov))
            {
                return "";
            }
            string url = ItfCommon.SitoAgenziaTerritorio + "/servizi/Monografie/risultato.php?provincia=";
            url += prov.Name.ToUpper() + "&comune=";
            string c = dbMng.GetComuneByCode(CsCode, CsCodSez);
            string f = "/";
            // Only the part of the municipality name after the first '/' is kept.
            int ind = c.IndexOf(f);
            if(ind != -1)
            {
                c = c.Substring(ind + 1);
            }
            // Only the code goes into the "co" parameter. The section is used only in the two
            // lookups.
            url += c.ToUpper() + "&co=" + CsCode + "&foglio=" + NFoglio.ToString();
            return url;
        }
    }
}
