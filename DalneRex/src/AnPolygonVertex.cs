/*
 * Gives access to one native polygon vertex, reached through a handle, as name, line, colour and
 * coordinate accessors. Each accessor makes a single analistjobs.dll call with m_hHandle and keeps
 * no copy, so every read reflects the native object's current state.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalneRex
{
    public class AnPolygonVertex:AnObject
    {
        /// <summary>
        /// The name is copied into a caller-supplied buffer, which the Name getter creates with a
        /// capacity of 256 characters.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexGetName", ExactSpelling = true)]
        private static extern void GetName(UIntPtr hHandle,  StringBuilder csbName);

        /// <summary>
        /// Returns an int status along with the three coordinates. GetCoord treats 0 as failure.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexGetCoord", ExactSpelling = true)]
        private static extern int iGetCoord(UIntPtr hHandle, out double dX, out double dY, out double dZ);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexSetName", ExactSpelling = true)]
        private static extern void SetName(UIntPtr hHandle, string csName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexGetColor", ExactSpelling = true)]
        private static extern int GetColor(UIntPtr hHandle);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexSetColor", ExactSpelling = true)]
        private static extern void SetColor(UIntPtr hHandle, int nColor);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexGetLine", ExactSpelling = true)]
        private static extern int GetLine(UIntPtr hHandle);

        /// <summary>
        /// The int passed here is the Line value from the Line setter, even though the parameter is
        /// named nColor.
        /// </summary>
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anPolygonVertexSetLine", ExactSpelling = true)]
        private static extern void SetLine(UIntPtr hHandle, int nColor);

        /// <summary>
        /// Fills the caller's AnPoint3d in place instead of returning a new point. If the status is
        /// 0, it returns false and never touches cPoint. Any other status copies X, Y and Z and
        /// returns true, and in that case a null cPoint throws on the first assignment.
        /// </summary>
        public bool GetCoord( AnPoint3d cPoint)
        {
            double dX, dY, dZ;
            if (iGetCoord(m_hHandle, out dX, out dY, out dZ) == 0) return false;
            cPoint.X = dX;
            cPoint.Y = dY;
            cPoint.Z = dZ;
            return true;
        }

        public string Name
        {
            get
            {
                StringBuilder csName=new StringBuilder(256);
                GetName(m_hHandle, csName);
                return csName.ToString();
            }
            set
            {
                SetName(m_hHandle, value);
            }
        }

        public int Line
        {
            get
            {
                return GetLine(m_hHandle);
            }
            set
            {
                SetLine(m_hHandle, value);
            }
        }

        public int Color
        {
            get
            {
                return GetColor(m_hHandle);
            }
            set
            {
                SetColor(m_hHandle, value);
            }
        }


        #region

        /// <summary>
        /// Stores the handle only when it is non-zero. A zero handle makes the constructor return
        /// before any assignment.
        /// </summary>
        public AnPolygonVertex(UIntPtr hHandle)

        {
            if (hHandle == UIntPtr.Zero) return;
            m_hHandle = hHandle;
        }
        #endregion

    }
}
