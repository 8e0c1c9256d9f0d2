/*
 * Wraps a native polyline entity from analistjobs.dll through the handle kept in the base class.
 * Each property and method passes straight through to one exported function, so nothing is cached
 * and every get reads the current native state. Booleans cross the boundary as ints: setters send
 * 1 or 0, and getters treat any nonzero value as true. Color, FillColor and Border pass their int
 * values unchanged in both directions, and Area and Contain return the native result as is.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;

namespace AnJobs
{
	public class AnEntPolyline : AnEntObj
	{

		/// <summary>
		/// Every import here uses Cdecl and ExactSpelling, so each entry point name must match the
		/// exported name exactly, with no A or W suffix lookup.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetBorder", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int 	iPolylineGetBorder(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineSetBorder", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void iPolylineSetBorder(UIntPtr hHandle, int nVal);
		
		/// <summary>
		/// The result is an int rather than a bool, and Contain returns it unchanged, so its
		/// meaning is decided by the native function.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anPolylineContain", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int 	iPolylineContain(	UIntPtr hHandle, 
																							double dX, 
																							double dY);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetArea", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern double iPolylineGetArea(UIntPtr hHandle);
		
		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetColor", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int 	iPolylineGetColor(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineSetColor", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void 	iPolylineSetColor(UIntPtr hHandle, int nVal);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetFillColor", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int iPolylineGetFillColor(UIntPtr hHandle);
		
		[DllImport("analistjobs.dll", EntryPoint="anPolylineSetFillColor", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void iPolylineSetFillColor(UIntPtr hHandle, int nVal);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetClosed", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int iPolylineGetClosed(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineGetFilled", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int iPolylineGetFilled(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineSetClosed", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void iPolylineSetClosed(UIntPtr hHandle, int nVal);

		[DllImport("analistjobs.dll", EntryPoint="anPolylineSetFilled", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void iPolylineSetFilled(UIntPtr hHandle, int nVal);
		//--------------------------------------------------------------

		public AnEntPolyline(UIntPtr hHandle)
		{
			// A zero handle returns early and leaves m_hHandle at its default UIntPtr.Zero, so
			// later calls still pass zero to the native functions.
			if (hHandle == UIntPtr.Zero) return;
			m_hHandle = hHandle;
		}


		//--------------------------------------------------------------
		public bool	Closed
		{
			get
			{
				int	nT = iPolylineGetClosed(m_hHandle);
				// Any nonzero result counts as closed, so 2 gives true just as 1 does.
				return (nT != 0);
			}
			set
			{
				// Maps the bool onto the 0 or 1 that the native setter takes.
				int nV = 0;
				if (value) 
					nV = 1;
				iPolylineSetClosed(m_hHandle, nV);
			}
		}	
	


		//--------------------------------------------------------------
		public double Area()
		{
			double dArea;
			// The area is computed by the native side on every call rather than stored here.
			dArea = iPolylineGetArea(m_hHandle);
			return dArea;
		}
		//--------------------------------------------------------------
		public int Color
		{
			set
			{
				// The value is forwarded without any range check on this side.
				iPolylineSetColor(m_hHandle, value);	
			}
			get
			{
				int	nT;
				nT = iPolylineGetColor(m_hHandle);
				return nT;
			}
		}
		//--------------------------------------------------------------
		public int FillColor
		{
			set
			{
				iPolylineSetFillColor(m_hHandle, value);	
			}
			get
			{
				int	nT;
				nT = iPolylineGetFillColor(m_hHandle);
				return nT;
			}
		}
		//--------------------------------------------------------------
		public int Border
		{
			set
			{
				iPolylineSetBorder(m_hHandle, value);	
			}
			get
			{
				int	nT;
				nT = iPolylineGetBorder(m_hHandle);
				return nT;
			}
		}
		//--------------------------------------------------------------


		//--------------------------------------------------------------
		public bool Filled
		{
			set
			{
				int	nV = 0;
				if (value) nV = 1;
				// true is sent as 1 and false as 0, matching the nonzero test in the getter.
				iPolylineSetFilled(m_hHandle, nV);	
			}
			get
			{
				int	nT;
				nT = iPolylineGetFilled(m_hHandle);
				return (nT != 0);
			}
		}

		//--------------------------------------------------------------
		public int Contain(AnPoint2d	anPoint)
		{
			// Only X and Y are sent; a null anPoint throws NullReferenceException before the
			// native call is made.
			var nT = iPolylineContain(m_hHandle, anPoint.X, anPoint.Y);
			return nT;
		}
	}
}
