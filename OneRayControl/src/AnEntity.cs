using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OneGeomLib;

 
namespace OneRayControl
{

#if false // the OneGeomWrapCommon.cs copy is built
    public enum AnEntityType
    {
        None = 0, NurbsCurve, Brep, Mesh, BoolBodies 
    }
#endif

    /// <summary>
    /// Base wrapper for one native kernel entity. The constructor registers every instance in
    /// OneRayGC, so instances stay reachable until that list is cleared. Dispose only asks the
    /// native side to delete the content.
    /// </summary>
    public class AnEntity : IDisposable
    {
        /// <summary>
        /// Static registry holding every AnEntity ever constructed. Nothing here removes entries,
        /// so entities listed in it are never collected by the garbage collector.
        /// </summary>
        static public List<IDisposable> OneRayGC = new List<IDisposable>();
        static public double kPi = Math.PI;
        /// <summary>
        /// Incremented by every AnNurbsCurve built from a handle and never decremented. It counts
        /// wraps made, not live curves.
        /// </summary>
        static public int nCurves = 0;
        /// <summary>
        /// Converts degrees to radians, for example 90 gives 90 * pi / 180 = 1.5708.
        /// </summary>
        static public double d2r(double dAngleDeg)
        {
            return (dAngleDeg * kPi)/180.0;
        }
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntNurbsDeleteContent", CharSet = CharSet.Ansi, ExactSpelling = true,
        CallingConvention = CallingConvention.Cdecl)]
        static extern int iEntNurbsDeleteContent(UIntPtr hHandle, int cType);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntWrite", CharSet = CharSet.Ansi, ExactSpelling = true,
         CallingConvention = CallingConvention.Cdecl)]
        static extern int iEntWrite(UIntPtr hHandle, string csFileName, int nType);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntWriteSat", CharSet = CharSet.Ansi, ExactSpelling = true,
         CallingConvention = CallingConvention.Cdecl)]
        static extern int iEntWriteSat(UIntPtr hHandle, string csFileName, int nType);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntAdd", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern int iEntAdd(UIntPtr hHandle, int nType);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntGetFromArray", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntGetFromArray(int nCount);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntRotate", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsRotate(UIntPtr hHandle, AnEntityType cType,
         double dPx, double dPy, double dPz, double dAngle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntTraslate", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsTraslate(UIntPtr hHandle, AnEntityType cType,
         double dPx, double dPy, double dPz);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntBrepClone", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iEntBrepClone(UIntPtr hHandle, AnEntityType cType);
  
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntSetCurParent", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern OneStatus iEntSetCurParent(UIntPtr hHandle);
       
        private UIntPtr m_hHandle = UIntPtr.Zero;
        public AnEntity()
        {
            OneRayGC.Add(this);
        }
        ~AnEntity()
        {

        }

        public virtual UIntPtr AnHandle
        {
            get 
            {
                return m_hHandle;
            }
            set
            {
                m_hHandle = value;
            }
        }
        public virtual AnEntityType AnType { 
            get
            {
                return AnEntityType.None;
            }
        }
        /// <summary>
        /// Passes the type code so the native side knows which kind of content the handle refers
        /// to. Subclasses must override AnType, or None (0) is sent.
        /// </summary>
        public virtual void DeleteContent()
        {

            iEntNurbsDeleteContent(m_hHandle, (int)AnType);


        }
        /// <summary>
        /// Rotates in place about the given point by dAngle. The unit of the angle is whatever the
        /// native entry point expects; d2r is available when radians are needed.
        /// </summary>
        public virtual OneStatus Rotate(OnePoint3D onePoint3D, double dAngle)
        {
            return iEntNurbsRotate(m_hHandle, AnType, onePoint3D.x, onePoint3D.y, onePoint3D.z, dAngle);
        }
        public virtual OneStatus Traslate(OnePoint3D onePoint3D)
        {
            return iEntNurbsTraslate(m_hHandle, AnType, onePoint3D.x, onePoint3D.y, onePoint3D.z);
        }
        public OneStatus Write(string csFileName)
        {
            return (OneStatus)iEntWrite(AnHandle, csFileName, (int)AnType);
        }
        public OneStatus WriteSat(string csFileName)
        {
            return (OneStatus)iEntWriteSat(AnHandle, csFileName, (int)AnType);
        }
        /// <summary>
        /// Adds the entity to the scene. The native call returns how many objects it produced, and
        /// each one is read back by index from the native array and given the same name. The array
        /// is read right after iEntAdd, so no other add may run in between.
        /// </summary>
        public int Add(string csName)
        {
            int nCount = iEntAdd(AnHandle, (int)AnType);
            for (int i = 0; i < nCount; i++)
            {
                UIntPtr hAnHandle = iEntGetFromArray(i);
                OneRayObject cObj = new OneRayObject(hAnHandle);
                cObj.Name = csName;
            }
            return nCount;
        }
        /// <summary>
        /// Same as Add(csName), but also collects the created objects. A null list returns 0 before
        /// anything is added to the scene.
        /// </summary>
        public int Add(string csName, List<OneRayObject> cOneRayObjects)
        {
            if (cOneRayObjects == null)
            {
                return 0;
            }
            int nCount = iEntAdd(AnHandle, (int)AnType);
            for (int i = 0; i < nCount; i++)
            {
                UIntPtr hAnHandle = iEntGetFromArray(i);
                OneRayObject cObj = new OneRayObject(hAnHandle);
                cObj.Name = csName;
                cOneRayObjects.Add(cObj);
            }
            return nCount;
        }
        /// <summary>
        /// Sets a native "current parent" that later adds attach to, then resets it to zero. If Add
        /// throws, the parent stays set for the next call.
        /// </summary>
        public int Add(OneRayObject cParent, string csName)
        {
            iEntSetCurParent(cParent.OneHandle);
            int nCount = Add(csName);
            iEntSetCurParent(UIntPtr.Zero);
            return nCount;
        }
        /// <summary>
        /// The null check comes before the parent is set, so a null list leaves the parent state
        /// untouched and adds nothing.
        /// </summary>
        public int Add(OneRayObject cParent, string csName, List<OneRayObject> cOneRayObjects)
        {
            if (cOneRayObjects == null)
            {
                return 0;
            }
            iEntSetCurParent(cParent.OneHandle);
            int nCount = iEntAdd(AnHandle, (int)AnType);
            for (int i = 0; i < nCount; i++)
            {
                UIntPtr hAnHandle = iEntGetFromArray(i);
                OneRayObject cObj = new OneRayObject(hAnHandle);
                cObj.Name = csName;
                cOneRayObjects.Add(cObj);
            }
            iEntSetCurParent(UIntPtr.Zero);
            return nCount;
        }
      
        /// <summary>
        /// Releases only native content. Because there is no finalizer body, an entity that is
        /// never disposed keeps its native content.
        /// </summary>
        public void Dispose()
        {
            DeleteContent();
           
        }

    }
}
