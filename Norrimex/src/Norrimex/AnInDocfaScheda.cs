/*
 * Gathers per-scheda totals for categories AB and C, along with the AnInDocfaPolyline objects in
 * Vani. The totals are public fields that the caller writes directly. The class computes nothing
 * from Vani, so keeping the totals in step with the list falls to whoever fills them.
 */
using System.Collections.Generic;

namespace Norrimex
{
    public class AnInDocfaScheda
    {
        #region CAMPI PUBBLICI

        /// <summary>
        /// Each flag starts false and each double starts at 0 until assigned.
        /// </summary>
        public bool ExistCategAB;

        public double  ABSupPrincipali;
        public double  ABNumPrincipali;
        public double  ABSupDiretti1;
        public double  ABSupDiretti2;
        public double  ABNumDiretti1;
        public double  ABNumDiretti2;
        public double  ABNumDirettiTot;
        public double  ABSupDirTot;
        public double  ABSupInd;
        public double  ABNumInd;
        public double  ABSupIndNON;
        public double  ABNumIndNON;
        public double  ABEsclCom;
        public double  ABEsclNON;
        public double  ABScoperte1;
        public double  ABScoperte2;
        public double  ABSupScoperrteTot;
        public double  ABSupInf230;
        public double  ConsistenzaReale;
        public double  ConsistenzaArrot;
        public double  ConsistenzaDipend;
        public double  ConsistenzaDipendArrot;

        public bool   ExistCategC;
        public double CSupPrincipali;
        public double CSupDiretti;
        public double CSupInd;
        public double CSupIndNON;
        public double CEsclCom;
        public double CEsclNON;
        public double CScoperte;
        public double CSupInf230;

        #endregion

        #region PROPRIETA'

        public string SchedaName
        {
            get { return m_csSchedaName; }
            set { m_csSchedaName = value; }
        }

        #endregion

        private string m_csSchedaName = "";

        /// <summary>
        /// The initializer runs before the constructor body, so Vani is an empty, non-null list on
        /// every new instance. Nothing checks that added polylines carry this scheda's name.
        /// </summary>
        public List < AnInDocfaPolyline > Vani
             = new List < AnInDocfaPolyline > ();

        //--------------------------------------- COSTRUTTORE ------ <<<<<<<<<<<<<<
        public AnInDocfaScheda ( string csSchedaName )
        {
            // Goes through the property setter, which stores null as given.
            SchedaName = csSchedaName;
        }
        //--------------------------------------- COSTRUTTORE ------ >>>>>>>>
    }
}
