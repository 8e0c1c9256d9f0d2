/*
 * Keeps the handle of a native polygon with holes in m_hHandle and passes it to every
 * analistjobs.dll export. The five set operations all go through iPolyOp with a mode code. Each
 * one changes this polygon in place and turns a native 0 into false, and a null operand returns
 * false without any native call. GetLoop wraps the handle of an inner loop as a new FrPolygon.
 * GetAt and GetBoundingCircle write their coordinates straight into the AnPoint2d passed in.
 * Release frees the native object through iRelease.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace AnJobs
{
	/// <summary>
	/// Обертка для класса из analistjobs.dll
	/// реализующего полигон с дырками.
	/// </summary>
	public class FrPolygon : AnEntObj
	{
		/// <summary>
		/// Filters the native polygon in place and returns nothing, so Filter can only see a
		/// failure when the call throws.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonFilter", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void		iFilter(UIntPtr hHandle);

		/// <summary>
		/// Writes vertex nIndex into dX and dY and returns the native status, which GetAt passes
		/// back to its caller unchanged.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonGetAt", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iGetAt(UIntPtr hHandle, int nIndex, out double dX, out double dY);

		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonCount", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iCount(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonIsHole", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iIsHole(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonHoleCount", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iHoleCount(UIntPtr hHandle);

		/// <summary>
		/// Returns a loop handle by index; GetLoop wraps a non-zero result as a new FrPolygon.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonLoopGet", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern UIntPtr	iLoopGet(UIntPtr hHandle, int nIndex);

		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonLoopCount", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iLoopCount(UIntPtr hHandle);

		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonGetBoundingCircle", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int iGetBoundingCircle(UIntPtr hHandle, out double pdX, out double pdY, out double pdRadius);

		/// <summary>
		/// The entry point is anFrPolygonSubtract, yet all five set operations call it; nMode alone
		/// picks the operation.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonSubtract", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iPolyOp(UIntPtr hHandle, UIntPtr hHandleSub, int nMode);

		/// <summary>
		/// Its int result is not used by Release.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anFrPolygonRelease", CallingConvention=CallingConvention.Cdecl, ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int		iRelease(UIntPtr hHandle);

		//-------------------------------------------------------------------
		public FrPolygon(UIntPtr hHandle)
		{
			// Any handle is stored as given, zero included, whereas AnStationCel.SetStation
			// ignores zero.
			this.m_hHandle = hHandle;
		}

		//-------------------------------------------------------------------
		public void Release()
		{
			iRelease(m_hHandle);
		}

		//-------------------------------------------------------------------
		public void GetBoundingCircle(AnPoint2d cCenter, out double dRadius)
		{
			dRadius = 0;
			 // The centre is written straight into cCenter's X and Y fields, and the native return
			 // value is not used.
			 iGetBoundingCircle(m_hHandle, out cCenter.X, out cCenter.Y, out dRadius);
		}


		//-------------------------------------------------------------------
		public bool Subtract(FrPolygon cSubPoly)
		{
			// A null operand returns false without calling the library; otherwise a native result
			// of 0 means failure.
			if (cSubPoly == null)
				return false;

			// Mode codes passed to iPolyOp: Union 0, Divide 1, Xor 3, Intersect 4. The operation
			// changes this polygon in place.
			int nRes = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 2);
			// Any non-zero result counts as success, not only 1.
			if (nRes == 0)
				return false;
			else
				return true;
		}

		//-------------------------------------------------------------------
		public bool Divide(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
				return false;

			// Mode 1 in the table in Subtract; cSubPoly's handle is passed as the second operand,
			// as in every other operation.
			int nRes = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 1);
			if (nRes == 0)
				return false;
			else
				return true;
		}

		//-------------------------------------------------------------------
		public bool Intersect(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
				return false;

			int nRes = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 4);
			if (nRes == 0)
				return false;
			else
				return true;
		}

		//-------------------------------------------------------------------
		public bool Union(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
				return false;

			int nRes = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 0);
			if (nRes == 0)
				return false;
			else
				return true;
		}

		//-------------------------------------------------------------------
		public bool Xor(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
				return false;

			int nRes = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 3);
			if (nRes == 0)
				return false;
			else
				return true;
		}

		//-------------------------------------------------------------------
		internal int LoopCount()
		{
			// LoopCount and HoleCount are internal, so only code in this assembly can call them,
			// while GetLoop is public.
			return iLoopCount(m_hHandle);
		}

		//-------------------------------------------------------------------
		public FrPolygon GetLoop(int i)
		{
			// A zero handle gives null rather than a wrapper around zero, so callers must test the
			// result before using it.
			UIntPtr	h = iLoopGet(m_hHandle,i);
			if (h == UIntPtr.Zero) 
				return null;

			FrPolygon cP = new FrPolygon(h);
			return cP;
		}
		
		//-------------------------------------------------------------------
		public int GetAt(int nIndex, AnPoint2d cPoint)
		{
			// The coordinates go straight into cPoint's X and Y fields, and the native status is
			// returned unchanged.
			return iGetAt(m_hHandle, nIndex, out cPoint.X, out cPoint.Y);
		}

		//---------------------------------------------------------
		public bool Filter()
		{
			// A failed P/Invoke, e.g. a missing DLL or entry point, is reported in a message box
			// and returns false instead of throwing.
			try
			{
				iFilter(m_hHandle);
				return true;
			}
			catch (Exception e) 
			{
				// The message box is modal, so a failing Filter waits until the user closes it and
				// only then returns false.
				System.Windows.Forms.MessageBox.Show(e.Message,"FrPolygon");
				return false;
			}
		}

		//-------------------------------------------------------------------
		public int Count()
		{
			return iCount(m_hHandle);
		}

		//-------------------------------------------------------------------
		internal int HoleCount()
		{
			return iHoleCount(m_hHandle);
		}

		//-------------------------------------------------------------------
		internal bool IsHole()
		{
			// Any non-zero native result counts as a hole.
			if (iIsHole(m_hHandle) == 0) 
				return false;
			else
				return true;
		}


	}

}
