/*
 * Wraps objects held by a native library in managed classes. Each wrapper keeps a UIntPtr handle
 * in AnObject or AnEntObj and forwards it, with plain values, to a Cdecl P/Invoke entry point,
 * turning native ints into bool where the property is boolean. The native-backed properties call
 * the native side on every access and cache nothing. AnPoint2d and AnPoint3d are managed value
 * holders that AnLine and FrPolygon fill through out parameters, so those calls write into the
 * caller's objects instead of returning new ones. FrPolygon offers Release to hand its handle back
 * to the native side.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DalneRex
{
	/// <summary>
	/// Base for handle-backed objects: Visible reads and writes native visibility through
	/// m_hHandle.
	/// </summary>
	public class AnObject {
		[DllImport("AnalistJobs.dll", EntryPoint = "anObjectIsVisible", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int IsVisible(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anObjectSetVisible", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetVisible(UIntPtr hHandle, int nVal);

		/// <summary>
		/// Public as well as exposed through Handle; it stays zero until a derived constructor or
		/// the Handle setter assigns it, and it is passed to the native calls without a check.
		/// </summary>
		public UIntPtr m_hHandle = UIntPtr.Zero;

		public  UIntPtr Handle {
			set { m_hHandle = value; }
			get {
						UIntPtr nRet = this.m_hHandle;
				return nRet;
			}
		}
		
		/// <summary>
		/// The setter sends 1 or 0, but the getter counts only an exact 1 as visible, so a native 2
		/// or -1 reads as false, unlike Closed and Filled, which accept any nonzero value.
		/// </summary>
		public bool Visible {
			set {
						if (value == true)
						{
							SetVisible(this.m_hHandle, 1);
			
						}
						else
						{
							SetVisible(this.m_hHandle, 0);
						}
					}
			get {
						int nVisible = IsVisible(m_hHandle);
						if (nVisible == 1)
						{
							return true;
						}
						else 
						{
							return false;
						}
					}
		}
        	

		/// <summary>
		/// Empty virtual hook; neither AnCoord nor AnError overrides it.
		/// </summary>
		public virtual void Clear()
		{
		}
	}
		
	/// <summary>
	/// Mutable X/Y pair; since it is a class, methods that take one as an argument fill the
	/// caller's instance through out parameters.
	/// </summary>
	public class AnPoint2d {

		public double X;
		public double Y;

		public AnPoint2d()
		{
			this.X = 0;
			this.Y = 0;
		}

		public AnPoint2d(double dX, double dY)
		{
			this.X = dX;
			this.Y = dY;
		}

		/// <summary>
		/// Euclidean distance, e.g. (0,0) to (3,4) gives sqrt(9+16) = 5; cP must not be null.
		/// </summary>
		public double Distance(AnPoint2d cP)
		{
			double d = Math.Sqrt( ((this.X-cP.X)*(this.X-cP.X)) + ((this.Y-cP.Y)*(this.Y-cP.Y)));
			return d;
		}
	}
		
	public class AnPoint3d {
      
      	public double X;
      	public double Y;
      	public double Z;

		public AnPoint3d()
		{
			this.X = 0;
			this.Y = 0;
			this.Z = 0;
		}
		
		public AnPoint3d(double dX, double dY, double dZ)
		{
			this.X = dX;
			this.Y = dY;
			this.Z = dZ;
		}
		
		/// <summary>
		/// Copy constructor; the new point is independent of cP.
		/// </summary>
		public AnPoint3d(AnPoint3d cP)
		{
			this.X = cP.X;
			this.Y = cP.Y;
			this.Z = cP.Z;
		}
      
      	/// <summary>
      	/// Returns a new AnPoint2d with X and Y and drops Z, so later changes to either point do
      	/// not affect the other.
      	/// </summary>
      	public AnPoint2d Get2D()
		{
			AnPoint2d p = new AnPoint2d(this.X, this.Y);
			return p;
		}
      
     	internal void Zero()
		{
			this.X = 0;
			this.Y = 0;
			this.Z = 0;
		}
      
      	internal double Distance(AnPoint3d cP)
		{
			double d = Math.Sqrt( ((this.X-cP.X)*(this.X-cP.X)) + ((this.Y-cP.Y)*(this.Y-cP.Y)));
			return d;
		}
	}
		
	/// <summary>
	/// Read-only view of a native coordinate record: a name and X, Y, Z, all fetched through
	/// GetData.
	/// </summary>
	public class AnCoord : AnObject {
		[DllImport("AnalistJobs.dll", EntryPoint = "anCoordGetData", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iGetData(UIntPtr hHandle, StringBuilder csName, out double dX, out double dY, out double dZ);

		public AnCoord(UIntPtr hHandle)
		{
			m_hHandle = hHandle;
		}
		
		/// <summary>
		/// Passes a StringBuilder with a capacity of 256 characters for the native side to fill
		/// with the name as UTF-16 (CharSet.Unicode), while the coordinates come back through the
		/// out parameters.
		/// </summary>
		public void GetData(out String csName, out double dX, out double dY, out double dZ)
		{
			csName = String.Empty;
			
			StringBuilder cs = new StringBuilder(256);
			iGetData(m_hHandle, cs, out dX, out dY, out dZ);

			csName =  cs.ToString();
		}
	
	   	/// <summary>
	   	/// Name, X, XS, Y and Z each call GetData again, so reading all five makes five native
	   	/// calls; call GetData once when several values are needed together.
	   	/// </summary>
	   	public string Name {
			get {
					String csName = String.Empty;
					double dX, dY, dZ;
					GetData(out csName, out dX, out dY, out dZ);
			 		return csName;
				}
		}
		
	   	public double X {
			get {
							String csName = String.Empty;
							double dX, dY, dZ;
							GetData(out csName, out dX, out dY, out dZ);
						 	return dX;
				}
		}
		
	   	/// <summary>
	   	/// "N3" gives three decimals with the current culture's group separator, e.g. 1234.5
	   	/// becomes "1,234.500" under en-US.
	   	/// </summary>
	   	public String XS {
			get {
							String csName = String.Empty;
							double dX, dY, dZ;
							GetData(out csName, out dX, out dY, out dZ);
							return dX.ToString("N3");
				}
		}
		
	   	public double Y {
			get {
							String csName = String.Empty;
							double dX, dY, dZ;
							GetData(out csName, out dX, out dY, out dZ);
						 	return dY;
				}
		}
		
	   	public double Z {
			get {
							String csName = String.Empty;
							double dX, dY, dZ;
							GetData(out csName, out dX, out dY, out dZ);
						 	return dZ;
				}
		}
	}
	
	
	/// <summary>
	/// Base for handle-backed entities without the Visible property; the handle defaults to zero.
	/// </summary>
	public class AnEntObj {
		
		public UIntPtr m_hHandle = UIntPtr.Zero;
	}
	
	
	/// <summary>
	/// Managed segment between two AnPoint3d references. The constructor stores the caller's
	/// objects, not copies, so Inflate changes points the caller still holds.
	/// </summary>
	public class AnLine {
		[DllImport("AnalistJobs.dll", EntryPoint = "anLinePolarBy", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolarBy(double X1, double Y1, double X2, double Y2, double dLen, double dAngle, out double dX, out double dY);
		[DllImport("AnalistJobs.dll", EntryPoint = "anLineInflate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iInflate(double dLen, out double dX1, out double dY1, out double dX2, out double dY2);
		
		AnPoint3d m_cStart = new AnPoint3d();
		AnPoint3d m_cEnd = new AnPoint3d();

		public AnLine(AnPoint3d cStart, AnPoint3d cEnd)
		{
			m_cStart = cStart;
			m_cEnd = cEnd;
		}
		
		/// <summary>
		/// The native call writes new X and Y values for both ends straight into the stored points.
		/// Z is left as it was, and the int that iInflate returns is discarded.
		/// </summary>
		public void Inflate(double dLen)
		{
			iInflate(dLen, out m_cStart.X, out m_cStart.Y, out m_cEnd.X, out m_cEnd.Y);
		}

		/// <summary>
		/// Delegates to AnPoint3d.Distance from start to end.
		/// </summary>
		public double Len {
  			get {
			  		return m_cStart.Distance(m_cEnd);
			  	}
			}
      
		/// <summary>
		/// The setters replace the reference without copying. A null value is accepted, but Len and
		/// PolarBy then throw.
		/// </summary>
		public AnPoint3d Start {
	  		set { m_cStart = value; }
	      	get { return m_cStart; }
    	}
      
      	public AnPoint3d End {
	  		set { m_cEnd = value; }
	      	get { return m_cEnd; }
    	}

		/// <summary>
		/// Sends the X and Y of both ends with the length and angle to the native side and builds
		/// the result with Z set to 0.
		/// </summary>
		internal AnPoint3d PolarBy(double dLen, double dAngle)
		{
			double x, y;
			
			iPolarBy(this.m_cStart.X, this.m_cStart.Y, this.m_cEnd.X, this.m_cEnd.Y, dLen, dAngle, out x, out y);

			AnPoint3d pt = new AnPoint3d(x, y, 0);
			return pt;
		}
	}
		
	public class AnEntPolyline : AnEntObj {
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetBorder", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineGetBorder(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineSetBorder", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolylineSetBorder(UIntPtr hHandle, int nVal);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineContain", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineContain(UIntPtr hHandle, double dX, double dY);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetArea", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern double iPolylineGetArea(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineGetColor(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineSetColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolylineSetColor(UIntPtr hHandle, int nVal);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetFillColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineGetFillColor(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineSetFillColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolylineSetFillColor(UIntPtr hHandle, int nVal);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetClosed", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineGetClosed(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineGetFilled", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolylineGetFilled(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineSetClosed", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolylineSetClosed(UIntPtr hHandle, int nVal);
		[DllImport("AnalistJobs.dll", EntryPoint = "anPolylineSetFilled", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iPolylineSetFilled(UIntPtr hHandle, int nVal);

		/// <summary>
		/// A zero handle leaves m_hHandle at its default zero and the object is still created, so
		/// callers must check Handle-validity themselves before using it.
		/// </summary>
		public AnEntPolyline (UIntPtr hHandle) {
			if (hHandle == UIntPtr.Zero) {
				return;
			}
			m_hHandle = hHandle;
		}
		
		/// <summary>
		/// The setter maps true to 1 and false to 0; the getter reads any nonzero value as true.
		/// </summary>
		public bool Closed
		{
			set { 
						int nValue = 0;
						if (value == true)
						{
							nValue = 1;
						}
						iPolylineSetClosed(this.m_hHandle, nValue);
				}
			get { 
						int nValue = iPolylineGetClosed(this.m_hHandle);
						if (nValue != 0)
						{
								return true;
						}
						else	
						{
								return false;
						}

				}
		}
		
		public double Area() {
	 		double dArea = iPolylineGetArea(m_hHandle);
	 		return dArea;
	 	}
		
	 	/// <summary>
	 	/// Color, FillColor and Border pass raw ints both ways, with no validation or conversion.
	 	/// </summary>
	 	public int Color {
			set {
						iPolylineSetColor(this.m_hHandle, value);
				}
			get {
						int nColor = iPolylineGetColor(this.m_hHandle);
						return nColor;
				}
	 	}
		
	 	public int FillColor {
			set {
							iPolylineSetFillColor(this.m_hHandle, value);
				}
			get {
							int nColor = iPolylineGetFillColor(this.m_hHandle);
							return nColor;
				}
	 	}
		
	 	public int Border {
			set {
						iPolylineSetBorder(this.m_hHandle, value);
				}
			get {
						int nBorder = iPolylineGetBorder(this.m_hHandle);
						return nBorder;
				}
	 	}
		
	 	public bool Filled {
			set { 
								int nValue = 0;
								if (value ==  true)
								{
									nValue = 1;
								}
								iPolylineSetFilled(this.m_hHandle, nValue);
				}
			get { 
								int nValue = iPolylineGetFilled(this.m_hHandle);
								if (nValue != 0)
								{
									return true;
								}
								else	
								{
									return false;
								}

				}
		}
		
		/// <summary>
		/// Returns the native int unchanged rather than a bool; anPoint must not be null.
		/// </summary>
		public int Contain(AnPoint2d anPoint)
		{
			int nRet = iPolylineContain(this.m_hHandle, anPoint.X, anPoint.Y);
						
			return nRet;
		}
	}

	/// <summary>
	/// Handle to a native polygon, with set operations against another polygon, loop access, vertex
	/// access and Release.
	/// </summary>
	public class FrPolygon : AnEntObj {
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonFilter", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void iFilter(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonGetAt", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iGetAt(UIntPtr hHandle, int nIndex, out double dX, out double dY);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iCount(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonIsHole", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iIsHole(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonHoleCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iHoleCount(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonLoopGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern UIntPtr iLoopGet(UIntPtr hHandle, int nIndex);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonLoopCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iLoopCount(UIntPtr hHandle);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonGetBoundingCircle", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iGetBoundingCircle(UIntPtr hHandle , out double pdX, out double pdY, out double pdRadius);
		/// <summary>
		/// All five set operations call this one import and differ only in the mode: Union 0,
		/// Divide 1, Subtract 2, Xor 3, Intersect 4.
		/// </summary>
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonSubtract", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iPolyOp(UIntPtr hHandle, UIntPtr hHandleSub, int nMode);
		[DllImport("AnalistJobs.dll", EntryPoint = "anFrPolygonRelease", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int iRelease(UIntPtr hHandle);

		public FrPolygon(UIntPtr hHandle) {
			this.m_hHandle = hHandle;
		}
		
		/// <summary>
		/// m_hHandle is not cleared afterwards, so any later call on this object still passes the
		/// released handle.
		/// </summary>
		public void Release()
		{
			iRelease(m_hHandle);
		}
		
		/// <summary>
		/// Writes the centre into the caller's cCenter, which must be non-null, and the radius into
		/// dRadius; the native int result is discarded.
		/// </summary>
		public void GetBoundingCircle(AnPoint2d cCenter, out double dRadius)
		{
			dRadius = 0;
			iGetBoundingCircle(m_hHandle, out cCenter.X, out cCenter.Y, out dRadius);
		}

		/// <summary>
		/// A null argument returns false without calling the native side. Otherwise the result is
		/// true when mode 2 returns nonzero. The other four operations follow the same pattern.
		/// </summary>
		public bool Subtract(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
			{
				return false;
			}
			
			int nRet = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 2);
	
			if (nRet == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Mode 1; null returns false, and any nonzero native result returns true.
		/// </summary>
		public bool Divide(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
			{
				return false;
			}
			
			int nRet = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 1);
	
			if (nRet == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Mode 4; null returns false, and any nonzero native result returns true.
		/// </summary>
		public bool Intersect(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
			{
				return false;
			}
			
			int nRet = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 4);
	
			if (nRet == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Mode 0; null returns false, and any nonzero native result returns true.
		/// </summary>
		public bool Union(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
			{
				return false;
			}
			
			int nRet = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 0);
	
			if (nRet == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Mode 3; null returns false, and any nonzero native result returns true.
		/// </summary>
		public bool Xor(FrPolygon cSubPoly)
		{
			if (cSubPoly == null)
			{
				return false;
			}
			
			int nRet = iPolyOp(m_hHandle, cSubPoly.m_hHandle, 3);
	
			if (nRet == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		internal int LoopCount() {
	 		int n = iLoopCount(m_hHandle);
	 		return n;
	 	}
		
		/// <summary>
		/// Builds a new wrapper on every call and returns null when the native side gives a zero
		/// handle; the index is not range-checked here.
		/// </summary>
		public FrPolygon GetLoop(int i)
		{
			FrPolygon anLoop;
			UIntPtr h = iLoopGet(m_hHandle, i);

			if (h == UIntPtr.Zero) {
				return null;
			}

			anLoop = new FrPolygon(h);
			
			return anLoop;
		}
		
		/// <summary>
		/// Writes the vertex into the caller's cPoint, which must be non-null, and returns the
		/// native status as it is.
		/// </summary>
		public int GetAt(int nIndex, AnPoint2d cPoint)
		{
			int nRet = iGetAt(m_hHandle, nIndex, out cPoint.X, out cPoint.Y);
			return nRet;
		}
		
		/// <summary>
		/// Returns false only when the call raises a managed exception, such as failing to load the
		/// library or find the entry point; otherwise it returns true whatever the native side did.
		/// </summary>
		public bool Filter()
		{
			try
			{
				iFilter(m_hHandle);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		
		public int Count()
		{
			int nCnt = iCount(m_hHandle);
			return nCnt;
		}
		
		internal int HoleCount()
		{
		    int nCount = iHoleCount(m_hHandle);
		
			return nCount;
		}
		
		/// <summary>
		/// Any nonzero native result counts as a hole.
		/// </summary>
		internal bool IsHole()
		{
			int nRet = iIsHole(m_hHandle);
			if (nRet != 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
	}
	
	/// <summary>
	/// Plain holder for three numbers and three strings, with no native call. The strings start
	/// empty and the numbers start at 0, and the handle inherited from AnObject stays zero.
	/// </summary>
	public class AnError : AnObject {
		
		double dV1;
		double dV2;
		double dV3;
		string m_cs1;
		string m_cs2;
		string m_cs3;
		
		public AnError() {
			m_cs1 = string.Empty;
			m_cs2 = string.Empty;
			m_cs3 = string.Empty;
		}

		public double V1 {
	      	get { return dV1; }
	      	set { dV1 = value; }
	    }

		public double V2 {
	      	get { return dV2; }
	      	set { dV2 = value; }
	    }
    
		public double V3 {
	      	get { return dV3; }
	      	set { dV3 = value; }
	    }
    
		public string S1 {
	      	get { return m_cs1; }
	      	set { m_cs1 = value; }
	    }
    
		public string S2 {
	      	get { return m_cs2; }
	      	set { m_cs2 = value; }
	    }
    
		public string S3 {
	      	get { return m_cs3; }
	      	set { m_cs3 = value; }
	    }
	}
	
}
