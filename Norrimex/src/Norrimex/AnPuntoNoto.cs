/*
 * Describes a known point by name, with Nord, Est and Quota, Latitudine and Longitudine, a
 * comment, a Monografia text, a Gruppo and an IsSelected flag. Values are either set one by one
 * after the empty constructor or all at once through the nine-argument constructor. AnGlobalPF has
 * a constructor that copies this point's name, comment, Nord, Est and Quota.
 */
using System.Windows.Forms;
using System.Xml.Schema;

using DalneRex;

namespace Norrimex
{
    public class AnPuntoNoto 
    {
        private string m_csName;
        private double m_dNord;
        private double m_dEst;
        private double m_dQuota;
        private double m_dLatitudine;
        private double m_dLongitudine;
        private string m_csCommento;
        /// <summary>
        /// Until it is set, Monografia holds the localized Select text from LanguageRes. The
        /// parameterless constructor keeps that text, and the full constructor replaces it with
        /// csMono.
        /// </summary>
        private string m_csMonografia = LanguageRes.Language.Select;
        private string m_csGruppo;
        /// <summary>
        /// IsSelected defaults to false here, while AnGlobalPF starts with IsSelected true.
        /// </summary>
        private bool m_bIsSelected;
        public string Name {
           
            set { m_csName = value; }
            get { return m_csName; } 
        }
        public double Nord {
           
            set { m_dNord = value; }
            get { return m_dNord; }
        }
        public double Est {
          
            set { m_dEst = value; }
            get { return m_dEst; }
        }
        public double Quota {
            
            set { m_dQuota = value; }
            get { return m_dQuota; }
        }
        public double Latitudine
        {
            set { m_dLatitudine = value; }
            get { return m_dLatitudine; }
        }
        public double Longitudine
        {
            set { m_dLongitudine = value; }
            get { return m_dLongitudine; }
        }
        public string Commento {
            
            set { m_csCommento = value; }
            get { return m_csCommento; }
        }
        public string Monografia {
            
            set { m_csMonografia = value; }
            get { return m_csMonografia; }
        }
        public string Gruppo { 
            
            set { m_csGruppo = value; }
            get { return m_csGruppo; }
        }
        public bool IsSelected { 
          
            set { m_bIsSelected = value; }
            get { return m_bIsSelected; }
        }

        public AnPuntoNoto() { }
        /// <summary>
        /// Est comes before Nord here, the reverse of the AnGlobalPF constructor, so arguments must
        /// be matched by name when converting between the two.
        /// </summary>
        public AnPuntoNoto(string csName, double dEst, double dNord, 
                        double dQuota, string csComm, string csMono,
                        string csGruppo, double dLat, double dLong ) {
            m_csName = csName;
            m_dEst = dEst;
            m_dNord = dNord;
            m_dQuota = dQuota;
            m_csCommento = csComm;
            m_csMonografia = csMono;
            m_csGruppo = csGruppo;
            m_dLatitudine = dLat;
            m_dLongitudine = dLong;            
        }
    }
}
