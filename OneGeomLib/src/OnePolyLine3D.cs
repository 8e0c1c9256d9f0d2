/*
 * Stores an ordered list of points as a polygon or open polyline and answers geometric questions
 * about it in the XY plane. Area and PointInPolygon treat the list as closed by wrapping from the
 * last point to the first, while ToLines only links consecutive points. Contains and ContainsWeak
 * build on PointInPolygon by testing the other polygon's vertices one by one. The Z helpers read
 * or overwrite the z of the stored points, which are shared with any lines made by ToLines.
 */
using System;
using System.Collections.Generic;

namespace OneGeomLib
{
    /// <summary>
    /// 任意折线
    /// </summary>
    public class OnePolyLine3D:OneEntity
    {
        private List<OnePoint3D> m_cPoints = new List<OnePoint3D>();//折线上的点集

        /// <summary>
        /// Only the ZAssigned setter changes this; SetZToPoly does not.
        /// </summary>
        private bool m_bZAssigned = false;

        public List<OnePoint3D> Points
        {
            set { m_cPoints = value; }
            get { return m_cPoints; }
        }

        public void AddPoint(double dX, double dY, double dZ)
        {
            m_cPoints.Add(new OnePoint3D(dX, dY, dZ));
        }

        public void Clear()
        {
            m_cPoints.Clear();
        }

        public int PointsCount()
        {
            return m_cPoints.Count;
        }

        /// <summary>
        /// 把一个多边形转化为多条单向的直线
        /// </summary>
        /// <returns></returns>
        public List<OneEntity> ToLines()
        {
            List<OneEntity> res = new List<OneEntity>();
            // n points give n−1 lines with no closing segment from the last point back to the
            // first; fewer than two points give an empty list.
            for (int i = 0; i < m_cPoints.Count - 1; i++)
            {
                res.Add(new OneLine3D(m_cPoints[i], m_cPoints[i + 1]));
            }

            return res;
        }

        /// <summary>
        /// 获取面积
        /// </summary>
        public double Area
        {
            get
            {
                int  j;
                double area = 0;

                for (int i = 0; i < m_cPoints.Count; i++)
                {
                    // The modulo wraps the last vertex to the first so the shoelace sum closes the
                    // polygon; an empty list skips the loop and yields 0.
                    j = (i + 1) % m_cPoints.Count;
                    area += m_cPoints[i].x * m_cPoints[j].y;
                    area -= m_cPoints[i].y * m_cPoints[j].x;
                }
                area /= 2;

                // The sign depends on vertex order, so it is dropped: the unit square
                // (0,0),(1,0),(1,1),(0,1) sums to 2 and halves to 1, while the reverse order gives
                // −1 before this step.
                return (area < 0 ? -area : area);
            }
        }

        /// <summary>
        /// 给所有顶点分配Z值
        /// </summary>
        /// <param name="dZ"></param>
        public void SetZToPoly(double dZ)
        {
            if (m_cPoints.Count == 0) return;
            foreach (OnePoint3D p in m_cPoints)
            {
                // Writes into the shared point objects, so lines from ToLines and any other holder
                // of these points see the new z.
                p.z = dZ;
            }
        }

        public double GetZFromVertex(int nVertex)
        {
            if (m_cPoints.Count == 0) return 0;
            // Out-of-range indexes return 0, which cannot be told apart from a vertex whose z is
            // 0.
            if (nVertex < 0 || nVertex >= m_cPoints.Count) return 0;
            return m_cPoints[nVertex].z;
        }

        /// <summary>
        /// 找出面中最低的Z
        /// </summary>
        /// <returns></returns>
        public double GetMinZ()
        {
            if (m_cPoints.Count == 0) return 0;
            double minz = 9999999.0;
            foreach (OnePoint3D p in m_cPoints)
            {
                if (p.z < minz) minz = p.z;
            }
            return minz;
        }

        /// <summary>
        /// 找出面中最高的Z
        /// </summary>
        /// <returns></returns>
        public double GetMaxZ()
        {
            if (m_cPoints.Count == 0) return 0;
            double maxz = -9999999.0;
            foreach (OnePoint3D p in m_cPoints)
            {
                if (p.z > maxz) maxz = p.z;
            }
            return maxz;
        }

        public bool ZAssigned
        {
            set { m_bZAssigned = value; }
            get { return m_bZAssigned; }
        }

        /// <summary>
        /// 判断cPoly的所有顶点是否都在当前多边形中
        /// </summary>
        /// <param name="cPoly"></param>
        /// <returns></returns>
        public bool Contains(OnePolyLine3D cPoly)
        {
            foreach (OnePoint3D p in cPoly.m_cPoints)
            {
                if (!PointInPolygon(p)) return false;
            }

            // An empty cPoly passes, since there are no vertices to fail the test.
            return true;
        }

        /// <summary>
        /// 判断cPoly是否至少有3个顶点在当前多边形中
        /// </summary>
        /// <param name="cPoly"></param>
        /// <returns></returns>
        public bool ContainsWeak(OnePolyLine3D cPoly)
        {
            
            int total = 0;
            foreach (OnePoint3D p in cPoly.m_cPoints)
            {
                if (PointInPolygon(p))
                {
                    total++;
                    // Stops as soon as three vertices are inside; a cPoly with fewer than three
                    // vertices always returns false.
                    if (total == 3) return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// 判断点是否在多边形内
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool PointInPolygon(OnePoint3D p)
        {
            if (m_cPoints.Count == 0) return false;
            int count = 0;
            double xinters;
            int len = this.m_cPoints.Count;
            OnePoint3D p1, p2;
 
            p1 = this.m_cPoints[0];
            // Running i up to len and indexing with i % len adds the closing edge from the last
            // vertex back to the first.
            for (int i = 1;i <= len;++i)
            { 
                p2 = this.m_cPoints[i % len];
                // Casts a ray toward +x and counts the edges it crosses; the y range is open below
                // and closed above, so a vertex shared by two edges is counted once.
                if (p.y > Math.Min(p1.y, p2.y)) 
                { 
                    if (p.y <= Math.Max(p1.y, p2.y))
                    { 
                        if (p.x <= Math.Max(p1.x, p2.x))
                        { 
                            if (p1.y != p2.y)
                            {
                                xinters = (p.y - p1.y) * (p2.x - p1.x) / (p2.y - p1.y) + p1.x;
                                // A vertical edge already satisfies the x test above, so it counts
                                // directly. Example: square (0,0),(2,0),(2,2),(0,2) with p (1,1)
                                // crosses only the edge at x 2, giving count 1, so p is inside.
                                if (p1.x == p2.x || p.x <= xinters) { count++; }
                            }
                        }
                    }
                }
                // Only x and y are read from p1, so a copy with z 0 is enough.
                p1 = new OnePoint3D(p2.x,p2.y,0);
            }
 
            if (count % 2 == 0) { return false; }
            else { return true; }
        }

    }
}
