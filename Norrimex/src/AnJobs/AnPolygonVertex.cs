/*
 * Wraps one native polygon vertex in analistjobs.dll through the handle inherited from AnObject.
 * Name, Line and Color read and write the native record directly on every access, with no caching.
 * Coordinates are copied into a caller-supplied AnPoint3d only when the native call reports
 * success.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace AnJobs
{
    public class AnPolygonVertex : AnObject
    {
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void GetName(UIntPtr hHandle, StringBuilder csbName);


        /// <summary>
        /// Returns 0 on failure; GetCoord checks this before using the three outputs.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexGetCoord", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iGetCoord(UIntPtr hHandle, out double dX, out double dY, out double dZ) ;

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexSetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void SetName(UIntPtr hHandle, string csName);

        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexGetColor", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int GetColor(UIntPtr hHandle);


        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexSetColor", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void SetColor(UIntPtr hHandle, int nColor);
        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexGetLine", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int GetLine(UIntPtr hHandle);


        [DllImport("analistjobs.dll", EntryPoint = "anPolygonVertexSetLine", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void SetLine(UIntPtr hHandle, int nColor);

        /// <summary>
        /// When the native result is 0, it returns false before touching cPoint, so the caller's
        /// point keeps its old values. Any nonzero result copies X, Y and Z and returns true.
        /// </summary>
        public bool GetCoord(AnPoint3d cPoint)
        {
            double pdX, pdY, pdZ;

            int nRes = iGetCoord(m_hHandle, out pdX, out pdY, out pdZ);
            if (nRes == 0)
            {
                return false;
            }
            cPoint.X = pdX;
            cPoint.Y = pdY;
            cPoint.Z = pdZ;
            return true;
        }

		/// <summary>
		/// The getter passes a 256-character buffer for the native side to fill; the setter sends
		/// the string unchanged.
		/// </summary>
		public string Name
        {
			get
			{
				StringBuilder sbBuffer = new StringBuilder(256);
				GetName(m_hHandle, sbBuffer);
				return sbBuffer.ToString();
			}

			set
			{
				SetName(m_hHandle, value);
			}
		}

		/// <summary>
		/// A plain int pass-through in both directions, with no range check.
		/// </summary>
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

		/// <summary>
		/// A plain int pass-through; the native side alone decides what values are valid.
		/// </summary>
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


		/// <summary>
		/// A zero handle is ignored, which leaves the inherited handle field unassigned.
		/// </summary>
		public AnPolygonVertex(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }

    }
}
