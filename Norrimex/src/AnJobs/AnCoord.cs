/*
 * Wraps a coordinate record held by analistjobs.dll and identified by a native handle stored at
 * construction. Every read goes through GetData, which calls the exported anCoordGetData to fill a
 * name buffer and three doubles. Each property fetches the whole record again on every access and
 * keeps only the part it returns, so nothing is cached and each read reflects the native state at
 * that moment.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AnJobs
{
	public class AnCoord : AnObject
	{
		/// <summary>
		/// Cdecl with Unicode marshaling: csName is passed as a caller-allocated UTF-16 buffer that
		/// the native side writes into, and dX, dY, dZ are filled by reference.
		/// </summary>
		[DllImport("analistjobs.dll", EntryPoint="anCoordGetData", CallingConvention=CallingConvention.Cdecl, 
         ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern void iGetData(	UIntPtr hHandle,	
																				StringBuilder csName,
																				out double dX, 
																				out double dY, 
																				out double dZ);

		public AnCoord(UIntPtr hHandle)
		{
			this.m_hHandle = hHandle;
		}
		
		public	void GetData(	out string csName,
												out double dX, 
												out double dY, 
												out double dZ)
		{
			csName = string.Empty;
			// The capacity of 256 characters sets the size of the buffer handed to native code for
			// the name.
			var csBuilder = new StringBuilder (256);
			iGetData(m_hHandle, csBuilder, out dX,	out dY, out dZ);
			csName = csBuilder.ToString();
		}

		//________________________________________
		public string Name
		{
			get
			{
				string csN = string.Empty;
				double dx,dy,dz;
				GetData(out csN, out dx, out dy, out dz ); 
				return csN;
			}
		}

		//________________________________________
		public double X
		{
			get
			{
				string csN = string.Empty;
				double dx,dy,dz;
				GetData(out csN, out dx, out dy, out dz ); 
				return dx;
			}
		}
	
		/// <summary>
		/// X в виде строки с 3 знаками после запятой
		/// </summary>
		public string XS
		{
			get
			{
				string csN = string.Empty;
				double dx,dy,dz;
				string csT;
				GetData(out csN, out dx, out dy, out dz );
				// "N3" rounds to three decimals and adds the current culture's group separators,
				// so 1234.5678 gives "1,234.568" with an English culture.
				csT = dx.ToString("N3"); 
				return csT;
			}
		}		

		//________________________________________
		public double Y
		{
			get
			{
				string csN = string.Empty;
				double dx,dy,dz;
				GetData(out csN, out dx, out dy, out dz ); 
				return dy;
			}
		}	

		//________________________________________
		public double Z
		{
			get
			{
				string csN = string.Empty;
				double dx,dy,dz;
				GetData(out csN, out dx, out dy, out dz ); 
				return dz;
			}
		}	

	}

}
