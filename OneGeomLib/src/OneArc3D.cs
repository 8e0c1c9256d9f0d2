/*
 * Represents a circular arc by center, start and end points plus a start angle and end angle in
 * radians, and turns it into a chain of line segments. Sample derives the sweep from the two
 * angles and the direction flag. It then walks a circle whose radius is the XY distance from Start
 * to Center and appends the segments to the caller's list. Reflect reverses the arc in place by
 * swapping the endpoints and angles and flipping the direction, so a later Sample traces the same
 * arc from the other end.
 */
using System;
using System.Collections.Generic;

namespace OneGeomLib
{
    /// <summary>
    /// 代表圆弧（开始点，结束点，圆心，中点），从开始到结束点，为了简化问题，当前考虑为逆时针
    /// </summary>
    public class OneArc3D:OneEntity
    {
        #region data members
        private OnePoint3D m_cStart;//起始点

        private OnePoint3D m_cEnd;//终端点

        private OnePoint3D m_cCenter;//圆心点

        private OnePoint3D m_cMid;//圆上任意一点

        /// <summary>
        /// Start and end angles are in radians; Sample treats the arc as running counter-clockwise
        /// from StartAng to Ang, or clockwise once the arc has been reflected.
        /// </summary>
        private double m_dStartAng = 0.0;

        /// <summary>
        /// false means Sample steps counter-clockwise from StartAng; only Reflect toggles it.
        /// </summary>
        private bool m_bClockwise = false;

        private int m_nMode = 1;

        private double m_dAng = 0.0;

        #endregion

        #region properties

        public int Mode
        {
            get { return m_nMode;}
        }

        /// <summary>
        /// 以弧度为单位
        /// </summary>
        public double StartAng
        {
            set{ m_dStartAng = value;}
            get{ return m_dStartAng;}
        }

        /// <summary>
        /// 以弧度为单位
        /// </summary>
        public double Ang
        {
            set { m_dAng = value; }
            get { return m_dAng; }
        }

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

        public OnePoint3D Center
        {
            set { m_cCenter = value; }
            get { return m_cCenter; }
        }

        public OnePoint3D Mid
        {
            set { m_cMid = value; }
            get { return m_cMid; }
        }


        #endregion

        #region public methods

        /// <summary>
        /// 翻转
        /// </summary>
        public void Reflect()
        {
            OnePoint3D cSwap;
            double dAngSwap;

            cSwap = Start;
            Start = End;
            End = cSwap;

            dAngSwap = m_dStartAng;
            m_dStartAng = m_dAng;
            m_dAng = dAngSwap;
            // Flipping the flag keeps the sweep size: with old angles 0 and π/2, the
            // counter-clockwise sweep π/2−0 becomes the clockwise sweep StartAng−Ang = π/2−0, now
            // stepped downward from π/2.
            m_bClockwise = !m_bClockwise;
        }

        #endregion

         #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cCenter">中心点</param>
        /// <param name="cStart">起点</param>
        /// <param name="cEnd">结束点</param>
        /// <param name="dStartAng">起始角度</param>
        /// <param name="dAng">角度</param>
        public OneArc3D(OnePoint3D cCenter, OnePoint3D cStart, OnePoint3D cEnd, double dStartAng, double dAng)
        {
            m_cStart = cStart;
            m_cEnd = cEnd;
            m_cCenter = cCenter;
            m_dStartAng = dStartAng;
            // Mid is not set here and stays null; the direction starts counter-clockwise.
            m_dAng = dAng;
        }
        #endregion

         /// <summary>
         /// 把圆弧切割成线段
         /// </summary>
         /// <param name="nSample"></param>
         /// <param name="cLines"></param>
         /// <returns></returns>
        public OneStatus Sample(int nSample, ref List<OneLine3D> cLines)
        {
            // Zero or negative counts return BadParam before cLines is touched.
            if (nSample <= 0) return OneStatus.BadParam;

            #region 临时变量

            double degree = m_bClockwise ? m_dStartAng - m_dAng : m_dAng - m_dStartAng;
            // Folds the sweep into [0, 2π]: StartAng 3π/2 and Ang π/2 give −π, which becomes π.
            // Equal angles give a sweep of 0, so every sampled point falls on the start angle.
            if (degree < 0) { degree = 2 * Math.PI + degree; } if (degree > 2 * Math.PI) { degree = degree - 2 * Math.PI; }
            // The sign follows the direction, so clockwise arcs step toward smaller angles.
            double step = (m_bClockwise ? -degree : degree) / (nSample);
            List<OnePoint3D> points = new List<OnePoint3D>();
            #endregion

            #region 计算出存储在points里的相应点坐标
            // The radius comes from the start point in the XY plane only; End is not used to
            // measure it.
            double InitRadius = m_cStart.Distance2D(m_cCenter);
            for(int i = 0; i < nSample; i ++)
            {
                double currentAngle = ((m_dStartAng + step * i));
                double y = InitRadius * Math.Sin(currentAngle);
                double x = InitRadius * Math.Cos(currentAngle);
                // Sampled points get z 0, whatever the arc's own z values are.
                points.Add(new OnePoint3D(m_cCenter.x + x, m_cCenter.y + y, 0));
            }
            // nSample computed points plus this copy of End give nSample segments; this last point
            // keeps End's z.
            points.Add(new OnePoint3D(m_cEnd));
            #endregion

            for(int i = 1; i < points.Count; i ++)
            {
                // Segments are appended, so entries already in cLines stay ahead of them.
                cLines.Add(new OneLine3D(points[i - 1], points[i]));
            }

            return OneStatus.Ok;
        }


    }
}
