/*
 * Mutable 2D and 3D point types with Euclidean distance. AnPoint3d can produce a 2D point by
 * dropping Z.
 */
using System;

namespace AnJobs
{
	public class AnPoint2d
	{
		public double	X;
		public double	Y;

		public AnPoint2d() 
		{ 
			X = 0.0;
			Y = 0.0;
		}

		public AnPoint2d(double dX, double dY) 
		{ 
			X = dX;
			Y = dY;
		}

		//--------------------------------------------------------------
		public double Distance(AnPoint2d cP) 
		{ 
			// Straight-line distance in the plane: from (0,0) to (3,4) gives sqrt(9+16) = 5.
			return Math.Sqrt((X -cP.X)*(X -cP.X) + 
												(Y -cP.Y)*(Y -cP.Y));
		}
	}

	public class AnPoint3d
	{
		public double X;
		public double Y;
		public double Z;

		public AnPoint3d() 
		{ 
			X = 0.0;
			Y = 0.0;
			Z = 0.0;
		}

		public AnPoint3d(double dX, double dY, double dZ) 
		{ 
			X = dX;
			Y = dY;
			Z = dZ;
		}
		
		/// <summary>
		/// Copies the three values, so later changes to cP do not affect the new point.
		/// </summary>
		public AnPoint3d(AnPoint3d cP) 
		{ 
			X = cP.X;
			Y = cP.Y;
			Z = cP.Z;
		}

		//--------------------------------------------------------------
		public AnPoint2d Get2D() 
		{ 
			// Returns a new object with Z dropped, so changing it leaves this point untouched.
			AnPoint2d	cPoint = new AnPoint2d(X,Y);
			return cPoint;
		}

		//--------------------------------------------------------------
		internal void Zero() 
		{ 
			X = 0.0;	Y = 0.0;	Z = 0.0;
		}

		//--------------------------------------------------------------
		internal double Distance(AnPoint3d cP) 
		{ 
			double	T;
			// Same formula as the 2D version plus the Z term: from (0,0,0) to (1,2,2) gives
			// sqrt(1+4+4) = 3.
			T = Math.Sqrt( (X -cP.X)*(X -cP.X) + 
										 (Y -cP.Y)*(Y -cP.Y) +
										 (Z -cP.Z)*(Z -cP.Z) );
			return T;
		}


	}//class

}//ns
