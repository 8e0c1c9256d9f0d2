/*
 * Holds the data for one polyline: an id, scheda name and category strings, a unit type,
 * description, colour index, area and two flags. Each property is a plain get/set over one private
 * field, with no checks or derived values. AnInDocfaScheda collects these objects in its Vani
 * list.
 */
namespace Norrimex
{
    public class AnInDocfaPolyline
    {
        #region PROPRIETA'

        public long PolyId 
        {
            get { return m_nPolyId; }
            set { m_nPolyId = value; }
        }

        public string SchedaName
        {
            get { return m_csFoglio; }
            set { m_csFoglio = value; }
        }

        public string Categoria
        {
            get { return m_csGroup; }
            set { m_csGroup = value; }
        }

        public AnInDocfaTypeUnit InDocfaTypeUnit
        {
            get { return m_eInDocfaTypeUnit; }
            set { m_eInDocfaTypeUnit = value; }
        }

        public string Descrizione
        {
            get { return m_csDescrizione; }
            set { m_csDescrizione = value; }
        }

        public bool IsHInf230
        {
            get { return bIsHInf230; }
            set { bIsHInf230 = value; }
        }

        public short ColorIndex
        {
            get { return m_nColorIndex; }
            set { m_nColorIndex = value; }
        }

        public double Area
        {
            get { return m_dArea; }
            set { m_dArea = value; }
        }

        public bool IsNew
        {
            get { return m_bIsNew; }
            set { m_bIsNew = value; }
        }

        #endregion

        #region CAMPI PRIVATI

        private long   m_nPolyId;
        /// <summary>
        /// Backs SchedaName. It starts empty, not null, but the setter stores null if given.
        /// </summary>
        private string m_csFoglio = "";
        private string m_csGroup = "";
        /// <summary>
        /// Until they are set, every new instance reports ABPrincipali as its unit type, ColorIndex
        /// 1, Area 0 and IsNew false.
        /// </summary>
        private AnInDocfaTypeUnit m_eInDocfaTypeUnit = AnInDocfaTypeUnit.ABPrincipali;
        private string m_csDescrizione = "";
        /// <summary>
        /// Has no initializer, so IsHInf230 starts false.
        /// </summary>
        private bool   bIsHInf230 ;
        private short  m_nColorIndex = 1;
        private double m_dArea = 0;
        private bool   m_bIsNew = false;
                
        #endregion

        //--------------------------------------- COSTRUTTORE ------ <<<<<<<<<<<<<<
        public AnInDocfaPolyline(long nId, string csTipo)
        {
            m_nPolyId = nId;
            // The second argument becomes Categoria. SchedaName, Descrizione and the other fields
            // keep their defaults.
            m_csGroup = csTipo;
        }
        //--------------------------------------- COSTRUTTORE ------ >>>>>>>>

    }
}
