/*
 * Wraps a native measured point that holds a name, a comment and four doubles (AngOriz, AngVert,
 * DistIncl, HPrism), plus a separate 2D export flag. GetData and SetData move all six values at
 * once, and each single-value property is built on them. A getter therefore costs one native read,
 * and a setter costs a read followed by a full write that passes the other five values back
 * unchanged. The export flag has its own pair of native calls and never touches the other values.
 */
using System;
using System.Text;

namespace DalneRex
{
    public class AnPointCel:AnObject
    {
        /// <summary>
        /// The flag is stored natively as an int; the Export2D property converts it to and from
        /// bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointCelSet2DExp"
          , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
          , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iPointCelSet2DExp(UIntPtr hHandle, int nVal);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointCelGet2DExp"
          , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
          , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int iPointCelGet2DExp(UIntPtr hHandle);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointCelSetData"
          , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
          , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void iPointCelSetData(UIntPtr hHandle, string csName, string csCom, double dAngOriz, double dAngVert, double dDistInc, double dHPrisma);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anPointCelGetData"
        , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
        , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iPointCelGetData(UIntPtr hHandle, System.Text.StringBuilder csbName, System.Text.StringBuilder csbCom, out double pdAngOriz, out double pdAngVert, out double pdDistInc, out double pdHPrisma);

        /// <summary>
        /// Both strings come back through 256-character buffers; the native call writes the four
        /// doubles directly.
        /// </summary>
        public void GetData(out string csName,out string csCom,out double pdAngOriz,out double pdAngVert,out double pdDistInc,out double pdHPrisma)
        {
            System.Text.StringBuilder csbName = new StringBuilder(256);
            System.Text.StringBuilder csbCom = new StringBuilder(256);
            
            iPointCelGetData(m_hHandle, csbName, csbCom, out pdAngOriz,
                            out pdAngVert, out pdDistInc,
                           out pdHPrisma); 

            csName = csbName.ToString();
            csCom = csbCom.ToString();
        }

        /// <summary>
        /// Writes all six values in one call; there is no per-field native setter, so a partial
        /// update must supply the current values for the rest.
        /// </summary>
        public void SetData(string csName, string csCom, double pdAngOriz, double pdAngVert, double pdDistInc, double pdHPrisma)
        {
            iPointCelSetData(m_hHandle, csName, csCom, pdAngOriz,
                            pdAngVert, pdDistInc,
                           pdHPrisma); 

        }

        /// <summary>
        /// Any non-zero native value reads as true (2 gives true); the setter writes only 0 or 1.
        /// </summary>
        public bool Export2D
        {
            get 
            {
                bool bRes = true;
                int nVal = iPointCelGet2DExp(m_hHandle);
                
                if (nVal ==0)
                    bRes = false;
                

                return bRes;
            }
            set 
            {
                int nVal = 0;
                if (value == true)
                    nVal = 1;
                iPointCelSet2DExp(m_hHandle, nVal);
            }        
        }

        /// <summary>
        /// The getter reads every field and returns only DistIncl.
        /// </summary>
        public double DistIncl
        {
            get
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return dDistInc;

            }
            // Read-modify-write: if the stored values are AngOriz 45, AngVert 90, DistIncl 10 and
            // HPrism 1.5, setting 12 writes back 45, 90, 12, 1.5 with the name and comment
            // unchanged. The read and the write are two separate native calls.
            set
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(csName, csCom, dAngOriz, dAngVert, value, dHPrisma);
            }        
        }

        /// <summary>
        /// Each getter in this class does a full GetData and discards five of the six values.
        /// </summary>
        public double AngOriz
        {
            get { 
                string csName,csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return dAngOriz;

            }
            // Only the first double slot of SetData is replaced; the others are the values just
            // read.
            set { 
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(csName, csCom, value, dAngVert, dDistInc, dHPrisma);
            }
        }

        public double HPrism
        {
            get
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return dHPrisma;

            }
            // Replaces the last double slot passed to SetData.
            set
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(csName, csCom, dAngOriz, dAngVert, dDistInc, value);
            }
        }

        public double AngVert
        {
            get
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return dAngVert;

            }
            // Replaces the second double slot passed to SetData.
            set
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(csName, csCom, dAngOriz, value, dDistInc, dHPrisma);
            }
        }

        public string Name
        {
            get
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return csName;

            }
            // The name goes in the first string slot, so renaming a point also rewrites its
            // comment and all four doubles with their current values.
            set
            {

                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(value, csCom, dAngOriz, dAngVert, dDistInc, dHPrisma);

            }
        }

        public string Commento
        {
            get
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);

                return csCom;

            }
            // The comment is the second string slot; the name and doubles just read are passed
            // through unchanged.
            set
            {
                string csName, csCom;
                double dAngOriz, dAngVert, dDistInc, dHPrisma;

                GetData(out csName, out csCom, out dAngOriz, out dAngVert, out dDistInc, out dHPrisma);
                SetData(csName, value, dAngOriz, dAngVert, dDistInc, dHPrisma);
            }
        }

        /// <summary>
        /// With a zero handle this returns without storing it, leaving the base class's initial
        /// m_hHandle.
        /// </summary>
        public AnPointCel(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
                return;              
           
            m_hHandle = hHandle;           
       
        }
    
    }
}
