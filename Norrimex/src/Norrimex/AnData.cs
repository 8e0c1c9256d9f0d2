/*
 * Holds a name with up to two attached values of any type. The two-argument constructor leaves
 * Value2 null, and the parameterless one leaves all three fields null. SplitPF in AnTAFMng
 * receives one of these objects and reads its Name as the province.
 */
using Norrimex.Properties;
using DalneRex;

namespace Norrimex
{
    public class AnData
    {
        private string m_csName;
        private object m_cValue;
        private object m_cValue2;
        #region Propertyes
        public string Name {
            set { m_csName = value; }
            get { return m_csName; }
        }
        public object Value { 
            set { m_cValue = value; }
            get { return m_cValue; }
        }
        public object Value2 { 
            set { m_cValue2 = value; }
            get { return m_cValue2; }
        }
        #endregion
        public AnData()
        {

        }
        public AnData(string csName, object cValue)
        {
            m_csName = csName;
            m_cValue = cValue;
        }
        public AnData(string csName, object cValue, object cValue2)
        {
            m_csName = csName;
            m_cValue = cValue;
            m_cValue2 = cValue2;
        }
        /// <summary>
        /// Only Name is returned, so a list box or combo box that shows AnData objects displays the
        /// name and hides both values.
        /// </summary>
        public override string ToString()
        {
            return m_csName;
        }
    }
}
