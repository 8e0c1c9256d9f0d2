/*
 * Holds one record for a pair of names, Fiduciale1 and Fiduciale2, with a Calcolata, a Rilevata
 * and a Differenza value. The only constructor takes all five values.
 * AnTAFMng.StartTalteViaMisurate writes Rilevata as an attribute and joins the two names with '$'
 * in its temporary XML list.
 */
namespace Norrimex
{
    public class AnGlobalAnalisiFid
    {
        #region Fields
        private string m_csFiduciale1;
        private string m_csFiduciale2;
        private double m_dCalcolata;
        private double m_dRilevata;
        private double m_dDifferenza;
        #endregion
        #region Propertyes
        public string Fiduciale1
        {
           
            set { m_csFiduciale1 = value; }
            get { return m_csFiduciale1; }
        }
        public string Fiduciale2
        {
           
            set { m_csFiduciale2 = value; }
            get { return m_csFiduciale2; }
        }
        public double Calcolata { 
            
            set{ m_dCalcolata = value; }
            get { return m_dCalcolata; }
        }
        public double Rilevata { 
            
            set { m_dRilevata = value; }
            get { return m_dRilevata; }
        }
        public double Differenza { 
            
            set { m_dDifferenza = value; }
            get { return m_dDifferenza; }
        }
        #endregion
        /// <summary>
        /// Differenza is stored as passed and is not computed from Calcolata and Rilevata, so the
        /// three values agree only if the caller passes matching numbers.
        /// </summary>
        public AnGlobalAnalisiFid(string csFiduciale1, string csFiduciale2, 
                          double dCalcolata, double dRilevata, double dDifferenza)
        {
            m_csFiduciale1 = csFiduciale1;
            m_csFiduciale2 = csFiduciale2;
            m_dCalcolata = dCalcolata;
            m_dRilevata = dRilevata;
            m_dDifferenza = dDifferenza;
        }       
    }
}
