namespace OneRayControl
{
    using System.Runtime.InteropServices;
    using System;
    using OneGeomLib;
    using System.Text;
    using System.Collections.Generic;

    /// <summary>
    /// Light node to control by UI and real implementation of OneRayLight
    /// Use property OneHandle to hold one real handle to the Light object - see OneRayObject class
    /// </summary>
    public class OneRayLight : OneRayObject
    {
        #region External

        /// <summary>
        /// Retrive the light name
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightNameGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightNameGet(UIntPtr hHandle, StringBuilder csbName);

        /// <summary>
        /// Get the angle of the light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightAngleGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightAngleGet(UIntPtr hHandle, out double dVal);

        /// <summary>
        /// Set the angle of the light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightAngleSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightAngleSet(UIntPtr hHandle, double dVal);

        /// <summary>
        /// Is physical light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightIsPhysicalLight", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightIsPhysicalLight(UIntPtr hHandle);

        /// <summary>
        /// Get the light type
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetType", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightGetType(UIntPtr hHandle, out Int32 o1,
            out Int32 o2);

        /// <summary>
        /// Get the luminance flux in lumen
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetLuminousFlux", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private double iNodeLightGetLuminousFlux(UIntPtr hHandle);

        /// <summary>
        /// Set the luminance flux in lumens
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightSetLuminousFlux", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightSetLuminousFlux(UIntPtr hHandle, double dVal);


        /// <summary>
        /// Set the diffuse intensity for this light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightSetDiffuseIntensity", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightSetDiffuseIntensity(UIntPtr hHandle, double dVal);

        /// <summary>
        /// Get the diffuse intensity for the light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetDiffuseIntensity", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private double iNodeLightGetDiffuseIntensity(UIntPtr hHandle);

        /// <summary>
        /// Set the power and efficiency for this light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <param name="dVal2"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightSetPowerAndEfficiency", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightSetPowerAndEfficiency(UIntPtr hHandle, double dVal, double dVal2);

        /// <summary>
        /// Get the power and efficiency for this light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dVal"></param>
        /// <param name="dVal2"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetPowerAndEfficiency", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightGetPowerAndEfficiency(UIntPtr hHandle, out double dVal, out double dVal2);

        /// <summary>
        /// Get the emission color for this light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetEmissionColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private double iNodeLightGetEmissionColor (UIntPtr hHandle );


        /// <summary>
        /// Set emission color for this light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightSetEmissionColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightSetEmissionColor(UIntPtr hHandle, double dVal);

        /// <summary>
        /// Create the light node from Mesh
        /// </summary>
        /// <param name="hLight"></param>
        /// <param name="hItem"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightCreateFromMesh", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightCreateFromMesh(UIntPtr hLight, UIntPtr hItem);

        /// <summary>
        /// Create the light node spot - Spotlight
        /// </summary>
        /// <param name="hLight"></param>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <param name="z1"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <param name="z2"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightCreateSpot", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightCreateSpot(UIntPtr hLight, double x1, double y1, double z1, double x2, double y2, double z2);

        /// <summary>
        /// Make the light node as Sky light
        /// </summary>
        /// <param name="hLight"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightCreateSky", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightCreateSky(UIntPtr hLight);

        /// <summary>
        /// Set render mode for light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="nMode"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightSetRenderMode", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode)]
        static extern private OneStatus iNodeLightRenderModeSet(UIntPtr hHandle, OneRayRenderMode nMode, Int32 nVal);

        /// <summary>
        /// Get render mode for light
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="nMode"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightGetRenderMode", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode)]
        static extern private Int32 iNodeLightRenderModeGet(UIntPtr hHandle, OneRayRenderMode nMode);

        /// <summary>
        /// Create a sun light node
        /// </summary>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightCreateSun", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private UIntPtr iNodeLightCreateSun();

        #endregion External

        #region OneRayObject Overrides

        /// <summary>
        /// Create the Light from the OneRay New Node object
        /// </summary>
        /// <param name="hHandle"></param>
        public OneRayLight(OneRayWrap cOneRay, UIntPtr hHandle)
            : base()
        {
            m_cOneRay = cOneRay;
            base.OneHandle = hHandle;
            base.OneType = OneRayType.Light;
        }

        /// <summary>
        /// Create the Light from the OneRay New Node object
        /// </summary>
        /// <param name="hHandle"></param>
        public OneRayLight(UIntPtr hHandle)
            : base()
        {
            m_cOneRay = new OneRayWrap();
            base.OneHandle = hHandle;
            base.OneType = OneRayType.Light;
        }

        #endregion

        #region Method

        /// <summary>
        /// Light name property
        /// </summary>
        public string Name
        {
            get
            {
                string csName = string.Empty;
                StringBuilder csbName = new StringBuilder(512);
                Int32 nRes = iNodeLightNameGet(m_hHandle, csbName);
                if (nRes != (Int32)OneStatus.OK)
                    return csName;
                csName = csbName.ToString();
                return csName;
            }
            set
            {
                if (OneHandle == UIntPtr.Zero)
                {
                    ColoredName = value;
                    return;
                }

                OneRayObject.iNodeNameSet(OneHandle, value);
            }
        }

        /// <summary>
        /// Angle of the light
        /// </summary>
        public double Angle
        {
            get
            {
                double dA = 0;
                Int32 nRes = iNodeLightAngleGet(m_hHandle, out dA);

                return dA;
            }
            set { Int32 nRes = iNodeLightAngleSet(m_hHandle, value); }
        }


        /// <summary>
        /// Create Light From mesh data
        /// </summary>
        /// <param name="cMesh"></param>
        public OneStatus CreateFromMesh(OneRayObject cMesh)
        {
            return iNodeLightCreateFromMesh(m_hHandle, cMesh.OneHandle);
        }

        /// <summary>
        /// Create Spotlight from two Point3D values
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public OneStatus CreateSpot(OnePoint3D p1, OnePoint3D p2)
        {
            return iNodeLightCreateSpot(m_hHandle, p1.x, p1.y, p1.z, p2.x, p2.y, p2.z);
        }

        /// <summary>
        /// Set Power and Efficiency of the light
        /// </summary>
        /// <param name="dVal1"></param>
        /// <param name="dVal2"></param>
        /// <returns></returns>
        public OneStatus SetPowerAndEfficiency(double dVal1, double dVal2)
        {
            return iNodeLightSetPowerAndEfficiency(m_hHandle, dVal1, dVal2);
        }

        /// <summary>
        /// Get Power and Efficiency from the light
        /// </summary>
        /// <param name="dVal1"></param>
        /// <param name="dVal2"></param>
        /// <returns></returns>
        public OneStatus GetPowerAndEfficiency(out double dVal1, out double dVal2)
        {
            return iNodeLightGetPowerAndEfficiency(m_hHandle, out dVal1, out dVal2);
        }

        /// <summary>
        /// Create Sky light
        /// </summary>
        public OneStatus CreateSky()
        {
            OneStatus nRes = iNodeLightCreateSky(m_hHandle);
            if (nRes != OneStatus.OK)
                return nRes;

            return nRes;
        }

        /// <summary>
        /// Create Sun light
        /// </summary>
        public static OneRayLight CreateSun()
        {
            UIntPtr hLight = iNodeLightCreateSun();

            if (hLight == UIntPtr.Zero)
                return null;

            OneRayLight cLight = new OneRayLight(hLight);
            return cLight;
        }

        /// <summary>
        /// Get type of the light
        /// </summary>
        public OneRayLightType LightType
        {
            get
            {
                Int32 nType = 0;
                Int32 nInt = 0;

                Int32 nRes = iNodeLightGetType(m_hHandle, out nType, out nInt);

                if (nRes != (Int32)OneStatus.OK)
                    return OneRayLightType.Undef;
                return (OneRayLightType)(nType);
            }
        }

        /// <summary>
        /// Luminous Flux
        /// </summary>
        public double LuminousFlux
        {
            get { return iNodeLightGetLuminousFlux(m_hHandle); }
            set { Int32 nRes = iNodeLightSetLuminousFlux(m_hHandle, value); }
        }


        /// <summary>
        /// Diffuse Intensity
        /// </summary>
        public double DiffuseIntensity
        {
            get { return iNodeLightGetDiffuseIntensity(m_hHandle); }
            set { iNodeLightSetDiffuseIntensity(m_hHandle, value); }
        }

        /// <summary>
        /// Set emission color for this light
        /// </summary>
        public double EmissionColor
        {
            set { iNodeLightSetEmissionColor(m_hHandle, value); }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            get { return m_cOneRay.NodeLightVisibleGet(m_hHandle); }
            set { m_cOneRay.NodeLightVisibleSet(m_hHandle, value); }
        }

        /// <summary>
        /// Activate
        /// </summary>
        public bool Activate
        {
            get { return m_cOneRay.NodeLightActiveGet(m_hHandle); }
            set { m_cOneRay.NodeLightActiveSet(m_hHandle, value); }
        }

        /// <summary>
        /// FallOff
        /// </summary>
        public double FallOff
        {
            get { return m_cOneRay.NodeLightFallOffGet(m_hHandle); }
            set { m_cOneRay.NodeLightFallOffSet(m_hHandle, value); }
        }

        /// <summary>
        /// DropOff
        /// </summary>
        public double DropOff
        {
            get { return m_cOneRay.NodeLightDropOffGet(m_hHandle); }
            set { m_cOneRay.NodeLightDropOffSet(m_hHandle, value); }
        }
        #endregion

        /// <summary>
        /// Get render mode for light
        /// </summary>
        public Int32 GetRenderMode(OneRayRenderMode nMode)
        {
            return iNodeLightRenderModeGet(m_hHandle, nMode);
        }

        /// <summary>
        /// Set render mode for light
        /// </summary>
        public OneStatus SetRenderMode(OneRayRenderMode nMode, Int32 nVal)
        {
            return iNodeLightRenderModeSet(m_hHandle, nMode,  nVal);
        }
    }





    public class OneRayMatLibObj
    {
        #region Extern

        /// <summary>
        /// Get the material library catoldoge name 
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObjName", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLibCatObjName(UIntPtr hHandle, StringBuilder csbName);

        /// <summary>
        /// Get the material library catolodg icon name 
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObjIcon", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLibCatObjIcon(UIntPtr hHandle, StringBuilder csbName);

        /// <summary>
        /// Get the Path of the material library catolodg 
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObjPath", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLibCatObjPath(UIntPtr hHandle, StringBuilder csbName);

        /// <summary>
        /// Get  Material library object material
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObjMaterial", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private UIntPtr iMatLibCatObjMaterial(UIntPtr hHandle);

        #endregion Extern

        /// <summary>
        /// The handle for this cats
        /// </summary>
        private UIntPtr m_nHandle = UIntPtr.Zero;

        /// <summary>
        /// Get the material libraray cat name
        /// </summary>
        /// <param name="hHandle"></param>
        public OneRayMatLibObj(UIntPtr hHandle)
        {
            m_nHandle = hHandle;
        }


        /// <summary>
        /// Get the handle of material libray
        /// </summary>
        public UIntPtr GetHandle 
        {
            get { return m_nHandle; }
        }

        /// <summary>
        /// Retrieve the library name
        /// </summary>
        public string Name
        {
            get
            {
                StringBuilder cBuilder = new StringBuilder(128);
                iMatLibCatObjName(m_nHandle,cBuilder);
                string csRes = cBuilder.ToString();
                return csRes;
            }
        }

        /// <summary>
        /// Retrieve the library ICON name
        /// </summary>
        public string Icon
        {
            get
            {
                StringBuilder cBuilder = new StringBuilder(750);
                iMatLibCatObjIcon(m_nHandle, cBuilder);
                string csRes = cBuilder.ToString();
                return csRes;
            }
        }

        /// <summary>
        /// Retrieve the library ICON full path name
        /// </summary>
        public string IconFullPath
        {
            get
            {
                return Path + @"\" + Icon;
            }
        }

        /// <summary>
        /// Retrieve the onmaterial object from the selected meleireal line
        /// </summary>
        /// <returns></returns>
        public OneRayMaterial GetMaterial()
        {
            UIntPtr hMat = iMatLibCatObjMaterial(m_nHandle);
            if (hMat != UIntPtr.Zero)
            {
                OneRayMaterial cMat = new OneRayMaterial(hMat);
                cMat.Name = Name;
                return cMat;
            }

            return null;
        }

        /// <summary>
        /// Retrieve the full material library path
        /// </summary>
        public string Path
        {
            get
            {
                StringBuilder cBuilder = new StringBuilder(750);
                iMatLibCatObjPath(m_nHandle, cBuilder);
                string csRes = cBuilder.ToString();
                return csRes;
            }
        }
       

    }

    /// <summary>
    /// Material library
    /// </summary>
    public class OneRayMatLibCat
    {
        #region Extern
        /// <summary>
        /// Get the material library catoldoge name 
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csbName"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatName", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLibCatName(UIntPtr hHandle, StringBuilder csbName);

        /// <summary>
        /// Get the material libray catolog count
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObjCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Ansi)]
        static extern private Int32 iMatLibCatObjCount(UIntPtr hHandle);

        /// <summary>
        /// Get the material library object
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatObj", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Ansi)]
        static extern private UIntPtr iMatLibCatObj(UIntPtr hHandle, Int32 nIndex);
        #endregion Extern

        /// <summary>
        /// The handle for this cats
        /// </summary>
        private UIntPtr m_nHandle = UIntPtr.Zero;

        /// <summary>
        /// Get the material libraray cat name
        /// </summary>
        /// <param name="hHandle"></param>
        public OneRayMatLibCat(UIntPtr hHandle)
        {
            m_nHandle = hHandle;
        }

        /// <summary>
        /// Retrieve the library name
        /// </summary>
        public string Name
        {
            get
            {
                StringBuilder cBuilder = new StringBuilder(512);
                iMatLibCatName(m_nHandle,cBuilder);
                string csRes = cBuilder.ToString();
                return csRes;
            }
        }

        /// <summary>
        /// Retrieve the library materials
        /// </summary>
        /// <param name="cList"></param>
        /// <returns></returns>
        public Int32 Materials(out List<OneRayMatLibObj> cList)
        {
            cList = new List<OneRayMatLibObj>();

            Int32 nCount = iMatLibCatObjCount(m_nHandle);
            for (Int32 n = 0; n < nCount; n++)
            {
               UIntPtr hMatObj =  iMatLibCatObj(m_nHandle, n);
               if (hMatObj != UIntPtr.Zero)
               {
                   OneRayMatLibObj cMat = new OneRayMatLibObj(hMatObj);
                   cList.Add(cMat);
               }
            }
            return 0;
        }

    }
}
