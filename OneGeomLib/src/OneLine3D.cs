/*
 * Holds a directed segment from a start point to an end point; the constructor keeps the given
 * point objects rather than copies, so segments built from shared points change when those points
 * are edited.
 */
namespace OneGeomLib
{
    /// <summary>
    /// 表示一条直线，从一个点到另一个点
    /// </summary>
    public class OneLine3D:OneEntity
    {
        #region Constructors
        public OneLine3D(OnePoint3D cStart, OnePoint3D cEnd)
        {
            m_cStart = cStart;
            m_cEnd = cEnd;
        }

        #endregion

        #region data members

        private OnePoint3D m_cStart;//起始点

        private OnePoint3D m_cEnd;//终端点

        #endregion

        #region properties
        public OnePoint3D Start
        {
            set { m_cStart = value; }
            get { return m_cStart; }
        }

        public OnePoint3D End 
        {
            set { m_cEnd = value; }
            get { return m_cEnd; }
        }

        #endregion


    }
}
