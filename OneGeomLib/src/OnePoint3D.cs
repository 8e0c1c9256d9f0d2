using System;

namespace OneGeomLib
{
    public class OnePoint3D:OneEntity
    {
        #region data members

        public double x = 0;

        public double y = 0;

        public double z = 0;

        #endregion

        #region constructors

        public OnePoint3D()
        {
            x = y = z = 0;
        }

        public OnePoint3D(double xx, double yy, double zz)
        {
            x = xx;
            y = yy;
            z = zz;
        }

        /// <summary>
        /// Copies the three coordinates, so later changes to cAncorO do not show up in this point.
        /// </summary>
        public OnePoint3D(OnePoint3D cAncorO)
        {
            x = cAncorO.x;
            y = cAncorO.y;
            z = cAncorO.z;
        }

        #endregion

        #region public methods

        /// <summary>
        /// 返回两点之间的距离
        /// </summary>
        /// <param name="cP2"></param>
        /// <returns></returns>
        public double Distance(OnePoint3D cP2)
        {
            double dRes = System.Math.Sqrt(System.Math.Pow(x - cP2.x, 2) + System.Math.Pow(y - cP2.y, 2) + System.Math.Pow(z - cP2.z, 2));
            return dRes;
        }

        /// <summary>
        /// 返回两点在平面上的距离
        /// </summary>
        /// <param name="cP2"></param>
        /// <returns></returns>
        public double Distance2D(OnePoint3D cP2)
        {
            // Ignores z, so points that differ only in height are at distance 0.
            double dRes = System.Math.Sqrt(System.Math.Pow(x - cP2.x, 2)+ System.Math.Pow(y - cP2.y, 2));
            return dRes;
        }

        /// <summary>
        /// 返回平面上两点之间的方向，区间[0, pi*2), 弧度制
        /// </summary>
        /// <param name="cC"></param>
        /// <returns></returns>
        public double AngleTo(OnePoint3D cC)
        {
            double pi = 3.1415926535897932384626433832795;
            double x1 = x, y1 = y;
            double x2 = cC.x, y2 = cC.y;
            double angle = 0;
            // The difference is cC minus this point, so the angle is measured from this point toward
            // cC and not the other way.
            double dx = x2 - x1, dy = y2 - y1;

            angle = System.Math.Atan2(dy, dx);

            // Atan2 gives (-pi, pi]; adding 2*pi when dy is negative maps it to [0, 2*pi). For
            // example, dx=1, dy=-1 gives -pi/4, which becomes 7*pi/4.
            if (dy < 0 && dx < 0)
                angle = 2 * pi + angle;
            else if (dy < 0 && dx >= 0)
                angle = 2 * pi + angle;

            return angle;
        }

        #endregion
    }
}
