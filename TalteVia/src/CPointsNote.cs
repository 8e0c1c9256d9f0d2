using System.Text;
using Microsoft.Win32;
using System;
namespace TalteVia
{
    /// <summary>
    /// Questa classe rappresenta le note del file TAF
    /// </summary>
    public class CPointsNote
    {
        /// <summary>
        /// Questo metodo costruttore crea un'istanza vuota
        /// </summary>
        public CPointsNote()
        {
        }

        /// <summary>
        /// Questo metodo costruttore crea un'istanza con i dati del punto taf passato come parametro
        /// </summary>
        /// <param name="cTAF"></param>
        public CPointsNote(ItfTAF cTAF)
        {
            // Copies every field from the TAF point, including the name and the latitude and
            // longitude. The fixed-width constructor below never sets those three.
            this.m_csCode = cTAF.CsCode;
            this.m_csCodSez = cTAF.CsCodSez;
            this.m_nFoglio = cTAF.NFoglio;
            this.m_csAllegato = cTAF.CsAllegato;
            this.m_nFiduciale = cTAF.NFiduciale;
            this.m_csParticella = cTAF.CsParticella;
            this.m_csMonPlan = cTAF.CsMonPlan;
            this.m_dNord = cTAF.DNord;
            this.m_dEst = cTAF.DEst;
            this.m_nAttend = cTAF.NAttend;
            this.m_nFoglioOrg = cTAF.NFoglioOrg;
            this.m_csAllFoglioOrg = cTAF.CsAllFoglioOrg;
            this.m_nFidOrg = cTAF.NFidOrg;
            this.m_nDataAgg = cTAF.NDataAgg;
            this.m_csCausAgg = cTAF.CsCausAgg;
            this.m_csMonAlt = cTAF.CsMonAlt;
            this.m_nAttAlt = cTAF.NAttAlt;
            this.m_dQuota = cTAF.DQuota;
            this.m_csPFName = cTAF.Name;
            this.m_dLatitudine = cTAF.DLatitudine;
            this.m_dLongitudine = cTAF.DLongitudine; 
        }

        /// <summary>
        /// Questo metodo costruttore crea un'istanza con i dati del record della Nota, passati come
        /// parametro
        /// </summary>
        /// <param name="csInput"></param>
        public CPointsNote(string csInput)
        {
            // Parses one fixed-width note record. Each field sits at fixed columns with one
            // separator column between fields. For example, the code is in 0-3, the section in 4
            // and the sheet in 6-9. The last field ends at column 250, so the line must be at
            // least 251 characters long or Substring throws ArgumentOutOfRangeException.
            this.m_csCode = csInput.Substring(0, 4).Trim();
            this.m_csCodSez = csInput.Substring(4, 1).Trim();
            string s1 = csInput.Substring(6, 4).Trim();
            // A blank numeric field becomes 0 instead of a parse error, and every numeric field
            // below follows the same rule. A non-blank field that is not a number throws
            // FormatException.
            this.m_nFoglio = s1 == null || s1 == "" ? 0 : int.Parse(s1);
            this.m_csAllegato = csInput.Substring(11, 1).Trim();
            string s2 = csInput.Substring(13, 4).Trim();
            this.m_nFiduciale = s2 == null || s2 == "" ? 0 : int.Parse(s2);
            this.m_csParticella = csInput.Substring(18, 11).Trim();
            // The monograph text takes 70 columns, 30-99.
            this.m_csMonPlan = csInput.Substring(30, 70).Trim();
            string s3 = csInput.Substring(101, 12).Trim();
            // Nord (101-112) and Est (114-125) are 12 columns each. double.Parse uses the current
            // culture, so the file's decimal separator must match the machine's settings.
            this.m_dNord = s3 == null || s3 == "" ? 0.0 : double.Parse(s3);
            string s4 = csInput.Substring(114, 12).Trim();
            this.m_dEst = s4 == null || s4 == "" ? 0.0 : double.Parse(s4);
            string s5 = csInput.Substring(127, 2).Trim();
            this.m_nAttend = s5 == null || s5 == "" ? 0 : int.Parse(s5);
            string s6 = csInput.Substring(130, 4).Trim();
            this.m_nFoglioOrg = s6 == null || s6 == "" ? 0 : int.Parse(s6);
            this.m_csAllFoglioOrg = csInput.Substring(135, 1).Trim();
            string s7 = csInput.Substring(137, 4).Trim();
            this.m_nFidOrg = s7 == null || s7 == "" ? 0 : int.Parse(s7);
            string s8 = csInput.Substring(142, 6).Trim();
            // The update date stays a plain number of up to six digits. No date conversion is
            // done.
            this.m_nDataAgg = s8 == null || s8 == "" ? 0 : int.Parse(s8);
            this.m_csCausAgg = csInput.Substring(149, 15).Trim();
            this.m_csMonAlt = csInput.Substring(165, 70).Trim();
            string s9 = csInput.Substring(236, 2).Trim();
            this.m_nAttAlt = s9 == null || s9 == "" ? 0 : int.Parse(s9);
            string s10 = csInput.Substring(239, 12).Trim();
            this.m_dQuota = s10 == null || s10 == "" ? 0.0 : double.Parse(s10);
        }

        /// <summary>
        /// Codice del comune
        /// </summary>
        public string CsCode
        {
            get { return this.m_csCode; }
            set { this.m_csCode = value; }
        }

        /// <summary>
        /// Codice della sezione
        /// </summary>
        public string CsCodSez
        {
            get { return this.m_csCodSez; }
            set { this.m_csCodSez = value; }
        }

        /// <summary>
        /// Foglio di mappa 
        /// </summary>
        public int NFoglio
        {
            get { return this.m_nFoglio; }
            set { this.m_nFoglio = value; }
        }
        /// <summary>
        /// Allegato cartografico
        /// </summary>
        public string CsAllegato
        {
            get { return this.m_csAllegato; }
            set { this.m_csAllegato = value; }
        }
        /// <summary>
        /// Particella
        /// </summary>
        public string CsParticella
        {
            get { return this.m_csParticella; }
            set { this.m_csParticella = value; }
        }
        /// <summary>
        /// Fiduciale 
        /// </summary>
        public int NFiduciale
        {
            get { return this.m_nFiduciale; }
            set { this.m_nFiduciale = value; }
        }
        /// <summary>
        /// Monografia
        /// </summary>
        public string CsMonPlan
        {
            get { return this.m_csMonPlan; }
            set { this.m_csMonPlan = value; }
        }
        /// <summary>
        /// Coordinata Nord metri Gauss Boaga
        /// </summary>
        public double DNord
        {
            get { return this.m_dNord; }
            set { this.m_dNord = value; }
        }
        /// <summary>
        /// Coordinata Est metri Gauss Boaga
        /// </summary>
        public double DEst
        {
            get { return this.m_dEst; }
            set { this.m_dEst = value; }
        }
        /// <summary>
        /// Numero degli attributi facoltativi
        /// </summary>
        public int NAttend
        {
            get { return this.m_nAttend; }
            set { this.m_nAttend = value; }
        }
        /// <summary>
        /// Foglio di mappa di provenienza del punto
        /// </summary>
        public int NFoglioOrg
        {
            get { return this.m_nFoglioOrg; }
            set { this.m_nFoglioOrg = value; }
        }
        /// <summary>
        /// Allegato di provenienza del punto
        /// </summary>
        public string CsAllFoglioOrg
        {
            get { return this.m_csAllFoglioOrg; }
            set { this.m_csAllFoglioOrg = value; }
        }
        /// <summary>
        /// Fiduciale d'origine
        /// </summary>
        public int NFidOrg
        {
            get { return this.m_nFidOrg; }
            set { this.m_nFidOrg = value; }
        }
        /// <summary>
        /// Data ultimo aggiornamento
        /// </summary>
        public int NDataAgg
        {
            get { return this.m_nDataAgg; }
            set { this.m_nDataAgg = value; }
        }
        /// <summary>
        /// Causale di aggiornamento
        /// </summary>
        public string CsCausAgg
        {
            get { return this.m_csCausAgg; }
            set { this.m_csCausAgg = value; }
        }
        /// <summary>
        /// Monografia alternativa
        /// </summary>
        public string CsMonAlt
        {
            get { return this.m_csMonAlt; }
            set { this.m_csMonAlt = value; }
        }
        /// <summary>
        /// Numero attributi facoltativi aggiornati
        /// </summary>
        public int NAttAlt
        {
            get { return this.m_nAttAlt; }
            set { this.m_nAttAlt = value; }
        }
        /// <summary>
        /// Dato quota in metri e frazione di metri, rapportata al sistema Roma 1940
        /// </summary>
        public double DQuota
        {
            get { return this.m_dQuota; }
            set { this.m_dQuota = value; }
        }

        /// <summary>
        /// Nome del punto come da file taf
        /// </summary>
        public string CsPFName
        {
            // Only the TAF-point constructor or a caller sets this; the record parser leaves it
            // null.
            get { return this.m_csPFName; }
            set { this.m_csPFName = value; }
        }

        /// <summary>
        /// Latitudine del punto espressa in gradi decimali
        /// </summary>
        public double DLatitudine
        {
            // Latitude and longitude stay 0 when the note comes from a text record.
            get { return this.m_dLatitudine; }
            set { this.m_dLatitudine = value; }
        }

        /// <summary>
        /// Longitudine del punto espressa in gradi decimali
        /// </summary>
        public double DLongitudine
        {
            get { return this.m_dLongitudine; }
            set { this.m_dLongitudine = value; }
        }



        /// <summary>
        /// Serializza l'istanza corrente in stringa per poi confrontarle
        /// </summary>
        public override string ToString()
        {
            // This text is the identity used by Equals and GetHashCode. Only code, sheet,
            // fiducial, Nord, Est, latitude and longitude take part. Section, parcel, monographs
            // and all other fields do not affect equality, and any change to this format changes
            // which notes compare equal. Doubles are written with the current culture.
            System.Text.StringBuilder cReturn = new StringBuilder();
            cReturn.AppendFormat( "[Codice={0};", this.m_csCode);
            cReturn.AppendFormat(" Foglio={0};", this.m_nFoglio);
            cReturn.AppendFormat(" Fiduciale={0};", this.m_nFiduciale);
            cReturn.AppendFormat(" Nord={0}]", this.m_dNord);
            cReturn.AppendFormat(" Est={0}]", this.m_dEst);
            cReturn.AppendFormat(" Latitudine={0}]", this.m_dLatitudine);
            cReturn.AppendFormat(" Longitudine={0}]", this.m_dLongitudine);
            return cReturn.ToString();
        }

        /// <summary>
        /// Metodo polimorfico per il confronto delle istanze corrente con l'oggetto passato come parametro
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(object o)
        {
            if (o != null)
            {
                if (o is CPointsNote)
                {
                    // Equality is decided on the formatted text, so doubles are compared at the
                    // precision of their default string form, not bit for bit.
                    if (this.ToString() == o.ToString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }


        public override int GetHashCode()
        {
            // Uses the same text as Equals, so equal notes always get the same hash.
            return ToString().GetHashCode();
        }

        #region Campi Privati

        //codice del comune 
        private string m_csCode;
        //codice della sezione
        private string m_csCodSez;
        //foglio di mappa
        private int m_nFoglio;
        //allegato
        private string m_csAllegato;
        //particella
        private string m_csParticella;
        //fiduciale
        private int m_nFiduciale;
        //monografia
        private string m_csMonPlan;
        //dato Nord in metri gauss-boaga
        private double m_dNord;
        //dato Est in metri gauss-boaga
        private double m_dEst;
        //numero degli attributi facoltativi
        private int m_nAttend;
        //foglio di mappa di provenienza del punto
        private int m_nFoglioOrg;
        //allegato di provenienza del punto
        private string m_csAllFoglioOrg;
        //fiduciale d'orgine
        private int m_nFidOrg;
        //data di aggiornamento
        private int m_nDataAgg;
        //causale di aggiornamento
        private string m_csCausAgg;
        //monografia alternativa
        private string m_csMonAlt;
        //numero attributi facoltativi aggiornati
        private int m_nAttAlt;
        //quota
        private double m_dQuota;
        //descrizione del punto come da file taf
        private string m_csPFName;
        //latitudine
        private double m_dLatitudine;
        //longitudine
        private double m_dLongitudine;

        #endregion
    }
}
