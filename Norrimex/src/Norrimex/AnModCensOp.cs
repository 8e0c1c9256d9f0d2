/*
 * Internal record that pairs a Name with a Type string and carries an IsLotto flag. The only
 * constructor takes Name and Type.
 */
using System;
using DalneRex;
using TalteVia;
using System.Windows.Forms;

namespace Norrimex
{
    class AnModCensOp
    {
        private string m_csName;
        private string m_csType;
        /// <summary>
        /// IsLotto starts true and the constructor does not change it, so only the setter can make
        /// it false.
        /// </summary>
        private bool m_bIsLotto = true;
        // Getter-Setter
        public string Name {
            set { m_csName = value; }
            get { return m_csName; }
        }
        public string Type {
            set { m_csType = value; }
            get { return m_csType; }
        }
        public bool IsLotto { 
            set { m_bIsLotto = value; }
            get { return m_bIsLotto; }
        }
        /// <summary>
        /// classe elemento Modello Censuario Operativo
        /// </summary>
        public AnModCensOp(string csName, string csType)
        {
            m_csName = csName;
            m_csType = csType;
        }

    }
}
