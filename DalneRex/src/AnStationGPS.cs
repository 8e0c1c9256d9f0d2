/*
 * Wraps a native GPS station that owns a list of points and carries its data in two groups.
 * GetData and SetData move the name, comment, three geo coordinates and one more double, while
 * GetDataR2 and SetDataR2 move five strings. AddPoint adds a native point and fills it; GetItems
 * lists the points by asking for a count and fetching each handle by index. Clear, DeleteItem and
 * ClearMatCovariance change the native contents, and ZerMatCov exposes an int flag as a bool. Name
 * and Commento are built on the full GetData/SetData pair, so each of their setters rewrites the
 * whole first group.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalneRex
{
    public class AnStationGPS:AnObject
    {
        /// <summary>
        /// Removes a point by name; the int result becomes DeleteItem's bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSDeleteItem"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iDeleteItem(UIntPtr hStationCGP, string csName);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSDeleteContents"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iDeleteContents(UIntPtr hStationGPS);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSGetPointsCount"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int GetPointsCount(UIntPtr hStationCel);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSGetPointAt"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UIntPtr GetPointAt(UIntPtr hStationGPS, int nIndex);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSGetData"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iGetData(UIntPtr hStationGPS, System.Text.StringBuilder csName, System.Text.StringBuilder csCom,
                       out double pdGeoX, out double pdGeoY, out double pdGeoZ,
                       out double pdCentAnt);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSGetDataR2"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iGetDataR2(UIntPtr hStationGPS, System.Text.StringBuilder csbField0, System.Text.StringBuilder csbField1,
                       System.Text.StringBuilder csbField2, System.Text.StringBuilder csbField3, System.Text.StringBuilder csbField4);
        
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSSetData"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iSetData(UIntPtr hStationGPS, string csName, string csCom, double dGeoX, double dGeoY, double dGeoZ, double dHStrum);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSSetDataR2"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iSetDataR2(UIntPtr hStationGPS, string csField0, string csField1,
                        string csField2, string csField3, string csField4);
        /// <summary>
        /// Exposed as ChangeStation, which passes the returned handle to the caller unwrapped.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSChangeStation"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UIntPtr iSetStation(UIntPtr hStationGPS, string csName);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSAddPoint"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UIntPtr iAddPoint(UIntPtr hStationGPS);
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSClearMat"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iClearMatCovariance(UIntPtr hStationGPS);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSSetZeroMatCov"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iSetZeroMatCov(UIntPtr hStationGPS, int nVal);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anStationGPSGetZeroMatCov"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int iGetZeroMatCov(UIntPtr hStationGPS);




        public void ClearMatCovariance()
        {
            iClearMatCovariance(m_hHandle);
        }
        /// <summary>
        /// Overrides the base Clear to empty the station's native contents.
        /// </summary>
        public override  void Clear()
        {
            iDeleteContents(m_hHandle);
        }

        /// <summary>
        /// 0 means failure; any other value, including a negative one, is reported as success.
        /// </summary>
        public bool DeleteItem(string csName)
        {
            int bRes = iDeleteItem(m_hHandle, csName);
            if (bRes == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Public wrapper over the private import of the same name; overload resolution picks the
        /// import because that overload takes a handle argument.
        /// </summary>
        public int GetPointsCount()
        {
            return GetPointsCount(m_hHandle);
        }

        /// <summary>
        /// Private, so outside code reaches points as AnPointGPS wrappers from GetItems or
        /// AddPoint.
        /// </summary>
        private UIntPtr GetPointAt(int nIndex)
        {
            return GetPointAt(m_hHandle, nIndex);
        }

        /// <summary>
        /// Passes csName to the native change-station entry point and returns its raw handle, not
        /// an AnStationGPS wrapper.
        /// </summary>
        public UIntPtr ChangeStation(string csName)
        {
            return iSetStation(m_hHandle, csName);
	    }
        /// <summary>
        /// Rebuilds cList: with 4 native points it holds 4 wrappers for indexes 0 to 3, in order;
        /// with 0 points it ends empty.
        /// </summary>
        public void GetItems(List<AnPointGPS> cList)
        {
            cList.Clear();
            int iCount = this.GetPointsCount();
            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                // Each handle is wrapped as fetched; a zero handle still produces a list entry,
                // because the constructor only skips storing it.
                UIntPtr hPoint = this.GetPointAt(iIndex);
                AnPointGPS cPoint = new AnPointGPS(hPoint);
                cList.Add(cPoint);
            }
        }


        /// <summary>
        /// Unlike the point wrappers, this constructor stores the handle even when it is zero.
        /// </summary>
        public AnStationGPS(UIntPtr hStation)
        {
            m_hHandle = hStation;
        }

        /// <summary>
        /// The strings use 256-character buffers; the four doubles come straight from the native
        /// call.
        /// </summary>
        public void GetData(out string csName,out string csCom,
                      out double pdGeoX, out double pdGeoY, out double pdGeoZ,
                      out double pdCentAnt)
	    {
		    int iCount ;
            System.Text.StringBuilder csbName = new StringBuilder(256);
            System.Text.StringBuilder csbCom = new StringBuilder(256);

		    iCount = iGetData(m_hHandle,csbName,csbCom, out pdGeoX,out pdGeoY,out pdGeoZ,out pdCentAnt);

            csName = csbName.ToString();
            csCom = csbCom.ToString();
	    }
        /// <summary>
        /// Five independent 256-character buffers, returned in field order 0 to 4.
        /// </summary>
        public void GetDataR2(out string csField0,out string csField1,
                          out string csField2,out string csField3,out string csField4)
	    {
            System.Text.StringBuilder csbField0 = new StringBuilder(256);
            System.Text.StringBuilder csbField1 = new StringBuilder(256);
            System.Text.StringBuilder csbField2 = new StringBuilder(256);
            System.Text.StringBuilder csbField3 = new StringBuilder(256);
            System.Text.StringBuilder csbField4 = new StringBuilder(256);

		    iGetDataR2(m_hHandle,csbField0,csbField1,csbField2, csbField3,csbField4);

            csField0 = csbField0.ToString();
            csField1 = csbField1.ToString();
            csField2 = csbField2.ToString();
            csField3 = csbField3.ToString();
            csField4 = csbField4.ToString();
	    }
        /// <summary>
        /// The sixth argument is named dHStrum here, while the getter names the same slot
        /// pdCentAnt; the Name and Commento setters pass one straight into the other.
        /// </summary>
        public void SetData(string csName,string csCom,
                double dGeoX, double dGeoY, double dGeoZ,
                double dHStrum)
	    {
	    
		     iSetData(m_hHandle,csName,csCom,dGeoX,dGeoY,dGeoZ,dHStrum);	            

	    }
        /// <summary>
        /// Writes all five strings together, so changing one field means passing the current values
        /// of the other four.
        /// </summary>
        public void SetDataR2(string csField0,string csField1,
                        string csField2,string csField3,string csField4)
        {        
            iSetDataR2(m_hHandle,csField0,csField1,csField2, csField3,csField4);	            
        }
        /// <summary>
        /// The getter returns only the name from a full GetData read.
        /// </summary>
        public string Name
        {
            get
            {
                string csName,csCom;
                double dGeoX, dGeoY, dGeoZ, dCentAnt;
                GetData(out csName, out csCom, out dGeoX, out dGeoY, out dGeoZ, out dCentAnt);

                return csName;
            }
            // Read-modify-write: the stored coordinates and the sixth double are read and written
            // back around the new name, in two native calls.
            set
            {
                string csName, csCom;
                double dGeoX, dGeoY, dGeoZ, dCentAnt;
                GetData(out csName, out csCom, out dGeoX, out dGeoY, out dGeoZ, out dCentAnt);
                SetData(value, csCom, dGeoX, dGeoY, dGeoZ, dCentAnt);
            }

        }

        /// <summary>
        /// Only a native value of exactly 1 reads as true; the setter writes 1 for true and 0 for
        /// false.
        /// </summary>
        public bool ZerMatCov
        {
            get
            {
                int iStatus = iGetZeroMatCov(m_hHandle);
                if (iStatus != 1)
                    return false;
                else
                 return true;
            }
            set 
            {
                int nVal = 0;
                if (value == true)
                    nVal = 1;
                iSetZeroMatCov(m_hHandle, nVal);
            }
        }

        public string Commento
        {
            get
            {
                string csName, csCom;
                double dGeoX, dGeoY, dGeoZ, dCentAnt;
               
                GetData(out csName, out csCom, out dGeoX, out dGeoY, out dGeoZ, out dCentAnt);
                                return csCom;
            }
            // Same round trip as the Name setter, replacing the comment slot.
            set
            {
                string csName, csCom;
                double dGeoX, dGeoY, dGeoZ, dCentAnt;
                GetData(out csName, out csCom, out dGeoX, out dGeoY, out dGeoZ, out dCentAnt);
                SetData(csName, value, dGeoX, dGeoY, dGeoZ, dCentAnt);

            }
        }
        /// <summary>
        /// Adds an empty native point, wraps it, then writes all eight values with SetData, so the
        /// wrapper returned is already filled; for example, AddPoint("A", 100, 200, 50, 1.6, 0.01,
        /// "c", "d") returns a point whose Name reads back as stored natively.
        /// </summary>
        public AnPointGPS AddPoint(string szName, double pdX, double pdY, double pdZ, double pdHAnt, double pdRMS, string szComm, string szDOP)
        {
            // The point is created natively before its data is set, so it exists in the station
            // even before SetData runs.
            UIntPtr hPoint = iAddPoint(m_hHandle);
            AnPointGPS cPointGPS = new AnPointGPS(hPoint);
            cPointGPS.SetData(szName, pdX, pdY, pdZ, pdHAnt,
                                pdRMS, szComm, szDOP);
            return cPointGPS;
        }
    }
}
