/*
 * Holds a circle as a center point and a radius, both settable with no checks; the center is
 * stored by reference, so editing the passed point moves the circle.
 */
namespace OneGeomLib
{
    /// <summary>
    /// 代表圆
    /// </summary>
    public class OneCircle3D:OneEntity
    {
        #region data member
        private OnePoint3D m_cCenter;//圆心

        private double m_dRadius= 0;//半径
        
        #endregion

        #region properties
        public OnePoint3D Center
        {
            set { m_cCenter = value; }
            get { return m_cCenter; }
        }

        public double Radius
        {
             set { m_dRadius = value; }
            get { return m_dRadius; }
        }
        #endregion

        #region constructors
        public OneCircle3D(OnePoint3D cCenter, double dRadius)
        {
            m_cCenter = cCenter;
            m_dRadius = dRadius;
        }
        #endregion

    }
}
