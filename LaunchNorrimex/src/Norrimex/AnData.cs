/*
 * Holds a display name with one or two attached values. The dialog binds a list of these to its
 * grid, with the product name as Name and the install folder as Value.
 */
namespace Norrimex
{
    public class AnData
    {
        private string m_csName;
        private object m_cValue;
        private object m_cValue2;

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }
 
        public object Value
        {
            get { return m_cValue; }
            set { m_cValue = value; }
        }

        public object Value2
        {
            get { return m_cValue2; }
            set { m_cValue2 = value; }
        }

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
		/// Returning the name makes the grid and any text conversion show the product name rather
		/// than the type name.
		/// </summary>
		public override string ToString()
		{
            return m_csName;
        }
    }
}
