/*
 * Holds one measured link between two points, each described by Code, CodSez, Foglio, Allegato and
 * Fiduciale, together with Protocollo, Distanza, Scarto and DistRilevata. Fill loads every field
 * except DistRilevata from one fixed-width text line. It then reorders the two points so that
 * point 1 sorts first. NamePF1 and NamePF2 turn a point into a slash-separated name, and their
 * setters parse such a name back into the same fields. GetPrefixFoglio and SetPrefixFoglio convert
 * the first two digits of a four-digit Foglio to a letter and back, and PF1 and PF2 give the point
 * number alone.
 */
using System;
using System.Collections.Generic;

namespace TalteVia
{
    public class ItfDist
    {
        /// <summary>
        /// Fields ending in 1 belong to the first point and those ending in 2 to the second. After
        /// Fill, the pair is ordered by Code, then Foglio, then Fiduciale, and CodSez and Allegato
        /// move with their point.
        /// </summary>
        private string m_csCode1;
        private string m_csCodSez1;
        private int m_nFoglio1 = 0;
        private string m_csAllegato1;
        private int m_nFiduciale1 = 0;
        private string m_csCode2;
        private string m_csCodSez2;
        private int m_nFoglio2 = 0;
        private string m_csAllegato2;
        private int m_nFiduciale2 = 0;
        private string m_csProtocollo;
        private double m_dDistanza = 0;
        private double m_dScarto = 0;
        /// <summary>
        /// DistRilevata is set only through its property: Fill leaves it at its current value,
        /// which is 0 for a new instance.
        /// </summary>
        private double m_dDistRilevata = 0;

        public string Code1
        {
            get { return m_csCode1; }
            set { m_csCode1 = value; }
        }

        public string CodSez1
        {
            get { return m_csCodSez1; }
            set { m_csCodSez1 = value; }
        }

        public int Foglio1
        {
            get { return m_nFoglio1; }
            set { m_nFoglio1 = value; }
        }

        public string Allegato1
        {
            get { return m_csAllegato1; }
            set { m_csAllegato1 = value; }
        }

        public int Fiduciale1
        {
            get { return m_nFiduciale1; }
            set { m_nFiduciale1 = value; }
        }

        public string Code2
        {
            get { return m_csCode2; }
            set { m_csCode2 = value; }
        }

        public string CodSez2
        {
            get { return m_csCodSez2; }
            set { m_csCodSez2 = value; }
        }

        public int Foglio2
        {
            get { return m_nFoglio2; }
            set { m_nFoglio2 = value; }
        }

        public string Allegato2
        {
            get { return m_csAllegato2; }
            set { m_csAllegato2 = value; }
        }

        public int Fiduciale2
        {
            get { return m_nFiduciale2; }
            set { m_nFiduciale2 = value; }
        }

        public string Protocollo
        {
            get { return m_csProtocollo; }
            set { m_csProtocollo = value; }
        }

        public double Distanza
        {
            get { return m_dDistanza; }
            set { m_dDistanza = value; }
        }

        public double Scarto
        {
            get { return m_dScarto; }
            set { m_dScarto = value; }
        }

        public double DistRilevata
        {
            get { return m_dDistRilevata; }
            set { m_dDistRilevata = value; }
        }

        /// <summary>
        /// Pads the point number to at least two digits: Fiduciale1 7 gives PF07, 42 gives PF42 and
        /// 123 gives PF123.
        /// </summary>
        public string PF1
        {
            get
            {
                string csNumFid = Fiduciale1.ToString();
                if (Fiduciale1 < 10)
                {
                    csNumFid = "0" + csNumFid;
                }
                return "PF" + csNumFid;
            }
        }

        /// <summary>
        /// The getter builds PF plus number, a slash, Foglio with Allegato, a slash, then Code plus
        /// CodSez, and the setter parses that same form, so the two must change together. Example:
        /// Fiduciale1 5, Foglio1 45, Allegato1 B, Code1 A123 and an empty CodSez1 give
        /// PF05/045B/A123.
        /// </summary>
        public string NamePF1
        {
            get
            {
                string csNumFid = Fiduciale1.ToString();
                if (Fiduciale1 < 10)
                {
                    csNumFid = "0" + csNumFid;
                }

                // An empty or null Allegato1 is written as 0, so the Foglio part still ends with
                // one character that the setter strips off.
                string csAllegato = "0";
                if (!string.IsNullOrEmpty(m_csAllegato1))
                {
                    csAllegato = m_csAllegato1;
                }

                string csNumFoglio = Foglio1.ToString();
                // A Foglio1 below 1000 is zero-padded to three digits before the Allegato is
                // appended: 7 becomes 0070 and 45 becomes 0450 with a 0 Allegato.
                if (Foglio1 < 10)
                {
                    csNumFoglio = "00" + csNumFoglio + csAllegato;
                }
                else if (Foglio1 < 100)
                {
                    csNumFoglio = "0" + csNumFoglio + csAllegato;
                }
                else if (Foglio1 < 1000)
                {
                    csNumFoglio = csNumFoglio + csAllegato;
                }
                else
                {
                    // From 1000 up, the first two digits become one letter so the part stays four
                    // characters long. For example, 1234 gives prefix 12, letter C and remainder
                    // 34, which with Allegato B becomes C34B. A prefix outside 10 to 29 is kept as
                    // digits.
                    string prefix = Foglio1.ToString().Substring(0, 2);
                    prefix = GetPrefixFoglio(prefix);
                    string restoFoglio = Foglio1.ToString().Substring(2, 2);
                    csNumFoglio = prefix + restoFoglio + csAllegato;
                }

                string csFidCode = Code1;

                return "PF" + csNumFid + "/" + csNumFoglio + "/" + csFidCode + CodSez1;
            }
            set
            {
                // Input that does not split into exactly three parts on slashes is ignored, and
                // every field keeps its value.
                string[] tmp = value.Split('/');
                if (tmp.Length == 3)
                {
                    Code1 = tmp[2];
                    char last = Code1[Code1.Length - 1];
                    // A code longer than four characters whose last character is 0 or an uppercase
                    // letter has that character split off into CodSez1, so A123B gives Code1 A123
                    // and CodSez1 B. Otherwise CodSez1 keeps its previous value.
                    if (Code1.Length > 4)
                    {
                        if (last == '0' || (last >= 'A' && last <= 'Z'))
                        {
                            Code1 = Code1.Remove(Code1.Length - 1);
                            CodSez1 = last.ToString();
                        }
                    }

                    string sNumFoglio = tmp[1];
                    // A final 0 in the Foglio part means no Allegato, and in that case Allegato1
                    // keeps whatever value it already had.
                    if (sNumFoglio[sNumFoglio.Length - 1] != '0')
                    {
                        m_csAllegato1 = Convert.ToString(sNumFoglio[sNumFoglio.Length - 1]);
                    }
                    // Once the Allegato character is dropped, the first character is the hundreds
                    // prefix and the rest gives the lower two digits.
                    sNumFoglio = sNumFoglio.Substring(0, sNumFoglio.Length - 1);
                    string sPrefix = sNumFoglio.Substring(0, 1);
                    sNumFoglio = sNumFoglio.Substring(1, sNumFoglio.Length - 1);
                    int nPrefixFoglio = Convert.ToInt32(SetPrefixFoglio(sPrefix));
                    // SetPrefixFoglio turns a letter back into 10 to 29 and leaves a digit as it
                    // is. So 045B gives 0 * 100 + 45 = 45, 1230 gives 100 + 23 = 123, and C34B
                    // gives 1200 + 34 = 1234.
                    Foglio1 = Convert.ToInt32(sNumFoglio) + (nPrefixFoglio * 100);

                    // The point number is taken from all characters after "PF", so a
                    // three-digit number such as "PF123" reads back as 123.
                    string sNumFidu = tmp[0].Substring(2);
                    Fiduciale1 = Convert.ToInt32(sNumFidu);
                }
            }
        }

        /// <summary>
        /// Same two-digit padding as PF1, applied to Fiduciale2.
        /// </summary>
        public string PF2
        {
            get
            {
                string csNumFid = Fiduciale2.ToString();
                if (Fiduciale2 < 10)
                {
                    csNumFid = "0" + csNumFid;
                }
                return "PF" + csNumFid;
            }
        }

        /// <summary>
        /// Uses the same format and parsing steps as NamePF1 on the second point's fields, so
        /// PF05/045B/A123 sets Fiduciale2 5, Foglio2 45, Allegato2 B and Code2 A123.
        /// </summary>
        public string NamePF2
        {
            get
            {
                string csNumFid = Fiduciale2.ToString();
                if (Fiduciale2 < 10)
                {
                    csNumFid = "0" + csNumFid;
                }

                string csAllegato = "0";
                if (!string.IsNullOrEmpty(m_csAllegato2))
                {
                    csAllegato = m_csAllegato2;
                }

                string csNumFoglio = Foglio2.ToString();
                if (Foglio2 < 10)
                {
                    csNumFoglio = "00" + csNumFoglio + csAllegato;
                }
                else if (Foglio2 < 100)
                {
                    csNumFoglio = "0" + csNumFoglio + csAllegato;
                }
                else if (Foglio2 < 1000)
                {
                    csNumFoglio = csNumFoglio + csAllegato;
                }
                else
                {
                    string prefix = Foglio2.ToString().Substring(0, 2);
                    prefix = GetPrefixFoglio(prefix);
                    string restoFoglio = Foglio2.ToString().Substring(2, 2);
                    csNumFoglio = prefix + restoFoglio + csAllegato;
                }
                string csFidCode = Code2;

                return "PF" + csNumFid + "/" + csNumFoglio + "/" + csFidCode + CodSez2;
            }
            set
            {
                string[] tmp = value.Split('/');
                if (tmp.Length == 3)
                {
                    Code2 = tmp[2];
                    char last = Code2[Code2.Length - 1];
                    if (Code2.Length > 4)
                    {
                        if (last == '0' || (last >= 'A' && last <= 'Z'))
                        {
                            Code2 = Code2.Remove(Code2.Length - 1);
                            CodSez2 = last.ToString();
                        }
                    }

                    string sNumFoglio = tmp[1];
                    if (sNumFoglio[sNumFoglio.Length - 1] != '0')
                    {
                        m_csAllegato2 = Convert.ToString(sNumFoglio[sNumFoglio.Length - 1]);
                    }
                    sNumFoglio = sNumFoglio.Substring(0, sNumFoglio.Length - 1);
                    string sPrefix = sNumFoglio.Substring(0, 1);
                    sNumFoglio = sNumFoglio.Substring(1, sNumFoglio.Length - 1);
                    int nPrefixFoglio = Convert.ToInt32(SetPrefixFoglio(sPrefix));
                    Foglio2 = Convert.ToInt32(sNumFoglio) + (nPrefixFoglio * 100);

                    string sNumFidu = tmp[0].Substring(2);
                    Fiduciale2 = Convert.ToInt32(sNumFidu);
                }
            }
        }
        /// <summary>
        /// Maps the two-digit strings 10 to 29 onto twenty letters from A to V, leaving out J and
        /// K, and returns any other input unchanged. SetPrefixFoglio reverses this for those twenty
        /// values.
        /// </summary>
        public string GetPrefixFoglio(string csNum)
        {
            switch(csNum)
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
        /// <summary>
        /// Turns one of the twenty letters used by GetPrefixFoglio back into its two-digit string.
        /// Any other input, such as a single digit, comes back unchanged so that the caller can
        /// parse it directly.
        /// </summary>
        public string SetPrefixFoglio(string csPrefix)
        {
            switch (csPrefix)
            {
                case "A":
                    return "10";
                case "B":
                    return "11";
                case "C":
                    return "12";
                case "D":
                    return "13";
                case "E":
                    return "14";
                case "F":
                    return "15";
                case "G":
                    return "16";
                case "H":
                    return "17";
                case "I":
                    return "18";
                case "L":
                    return "19";
                case "M":
                    return "20";
                case "N":
                    return "21";
                case "O":
                    return "22";
                case "P":
                    return "23";
                case "Q":
                    return "24";
                case "R":
                    return "25";
                case "S":
                    return "26";
                case "T":
                    return "27";
                case "U":
                    return "28";
                case "V":
                    return "29";
                default:
                    return csPrefix;
            }
        }
        /// <summary>
        /// Reads the line by character position: Code1 at 0 to 3, CodSez1 at 4, Foglio1 at 6 to 9,
        /// Allegato1 at 11 and Fiduciale1 at 13 to 16. The second point uses the same layout at 18
        /// to 34, then come Protocollo at 36 to 45, Distanza at 47 to 62 and Scarto at 64 to 74. A
        /// line shorter than 75 characters makes Substring throw.
        /// </summary>
        internal void Fill(string csInput)
        {
            m_csCode1 = csInput.Substring(0, 4).Trim();
            m_csCodSez1 = csInput.Substring(4, 1).Trim();

            string tmp = csInput.Substring(6, 4).Trim();
            // A blank numeric column becomes 0, while non-numeric text makes int.Parse throw; the
            // same rule applies to each integer column below.
            m_nFoglio1 = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csAllegato1 = csInput.Substring(11, 1).Trim();

            tmp = csInput.Substring(13, 4).Trim();
            m_nFiduciale1 = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csCode2 = csInput.Substring(18, 4).Trim();
            m_csCodSez2 = csInput.Substring(22, 1).Trim();

            tmp = csInput.Substring(24, 4).Trim();
            m_nFoglio2 = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csAllegato2 = csInput.Substring(29, 1).Trim();

            tmp = csInput.Substring(31, 4).Trim();
            m_nFiduciale2 = (tmp == null || tmp == "") ? 0 : int.Parse(tmp);

            m_csProtocollo = csInput.Substring(36, 10).Trim();

            tmp = csInput.Substring(47, 16).Trim();
            m_dDistanza = ItfUtil.ConvertToDouble(tmp);

            tmp = csInput.Substring(64, 11).Trim();
            m_dScarto = ItfUtil.ConvertToDouble(tmp);

            // Puts first the endpoint with the lower Code by ordinal compare, then the lower
            // Foglio, then the lower Fiduciale, so the same pair read in either direction ends in
            // one order. For example, A001 Foglio 2 point 5 against A001 Foglio 2 point 3 is
            // swapped. Protocollo, Distanza and Scarto describe the pair and are not moved.
            if (string.CompareOrdinal(m_csCode1, m_csCode2) > 0 ||
               (m_csCode1 == m_csCode2 && m_nFoglio1 > m_nFoglio2) ||
               (m_csCode1 == m_csCode2 && m_nFoglio1 == m_nFoglio2 && m_nFiduciale1 > m_nFiduciale2))
            {
                string tmp1 = m_csCode2;
                string tmp2 = m_csCodSez2;
                int tmp3 = m_nFoglio2;
                string tmp4 = m_csAllegato2;
                int tmp5 = m_nFiduciale2;
                m_csCode2 = m_csCode1;
                m_csCodSez2 = m_csCodSez1;
                m_nFoglio2 = m_nFoglio1;
                m_csAllegato2 = m_csAllegato1;
                m_nFiduciale2 = m_nFiduciale1;

                m_csCode1 = tmp1;
                m_csCodSez1 = tmp2;
                m_nFoglio1 = tmp3;
                m_csAllegato1 = tmp4;
                m_nFiduciale1 = tmp5;
            }
        }
    }
}
