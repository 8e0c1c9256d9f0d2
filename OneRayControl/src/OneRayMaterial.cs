namespace OneRayControl
{
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Text;
    using System;
    using OneGeomLib;

    /// <summary>
    /// Material object to control by UI and real implementation of OneRayMaterial
    /// Use property OneHandle to hold one real handle to the Material object - see OneRayObject class
    /// </summary>
    public class OneRayMaterial : OneRayObject
    {
        #region External
        /// <summary>
        /// Retrieve a double property of the material
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <param name="csName">the name of the property requested</param>
        /// <param name="dVal">one double receives this value</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropGetAsDouble", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatPropGetAsDouble(UIntPtr hHandle,
            string csName, out double dVal);

        /// <summary>
        /// Set an integer property of the material
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <param name="csName">the name of the property</param>
        /// <param name="dVal">Integer value to set</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropSetAsInt", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatPropSetAsInt(UIntPtr hHandle,
            string csName, Int32 dVal);

        /// <summary>
        /// Set the property to the material
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <param name="csName">The name of the property</param>
        /// <param name="dVal">The new Double value</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatPropSetAsDouble(UIntPtr hHandle,
            string csName, double dVal);

        /// <summary>
        /// Set a property for matrial that need boolean value
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csName"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropSetAsBool", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatPropSetAsBool(UIntPtr hHandle,
            string csName, Int32 nVal);

        /// <summary>
        /// Set the material property with Color value
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csName">Property name</param>
        /// <param name="dR">R component</param>
        /// <param name="dG">G component</param>
        /// <param name="dB">B component</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropSetAsColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatPropSetAsColor(UIntPtr hHandle,
            string csName, double dR, double dG, double dB);

        /// <summary>
        /// Retrieve the count of the material properties
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropGetCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        static extern private Int32 iMatGetPropertyCount(UIntPtr hHandle);

        /// <summary>
        /// Retrieve the property name of the material
        /// </summary>
        /// <param name="hHandle">Material Handler</param>
        /// <param name="i">The index of the property to retrive</param>
        /// <param name="csName">The nmae of the property at the index</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatPropGetName", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatGetProperty(UIntPtr hHandle,
            Int32 i, StringBuilder csName);

        /// <summary>
        /// Set the material logo on the material property
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <param name="csImagePath">The path for the logo</param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLogoSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLogoSet(UIntPtr hHandle, string csImagePath);

        /// <summary>
        /// Set the translation of the material logo
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        /// <param name="nChannel"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLogoSetTraslation", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLogoSetTraslation(UIntPtr hHandle,
                    double dX, double dY, Int32 nChannel);

        /// <summary>
        /// Determine if the material has the controller plugin or not
        /// </summary>
        /// <param name="hHandle"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatHasController", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatHasController(UIntPtr hHandle);

        /// <summary>
        /// Load a map image into a channel of the material
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csImagePath"></param>
        /// <param name="nChannel"></param>
        /// <param name="nTextChannel"></param>
        /// <returns></returns>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLoadMap", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern private Int32 iMatLoadMap(UIntPtr hHandle,
            string csImagePath, Int32 nChannel, Int32 nTextChannel);

        #endregion External

        /// <summary>
        /// Diffuse color
        /// </summary>
        static string m_csDiffuseColor = "Diffuse color";

        /// <summary>
        /// Diffuse texture map U offset
        /// </summary>
        static string m_csDiffuseUVmat_U_off = "Diff_uvmat U offset";

        /// <summary>
        /// Diffuse texture map V offset
        /// </summary>
        static string m_csDiffuseUVmat_V_off = "Diff_uvmat V offset";

        /// <summary>
        /// Diffuse texture U tiling
        /// </summary>
        static string m_csDiffuseUVmat_U_tiling = "Diff_uvmat U tiling";

        /// <summary>
        /// Diffuse texture V tiling
        /// </summary>
        static string m_csDiffuseUVmat_V_tiling = "Diff_uvmat V tiling";

        /// <summary>
        /// Diffuse map rotaiton
        /// </summary>
        static string m_csDiffuseMapRotation = "Diff_uvmat UV rotation angle";

        /// <summary>
        /// Refllection texture U offset
        /// </summary>
        static string m_csReflectionUVmat_U_off = "Refl_uvmat U offset";

        /// <summary>
        /// Reflection texture V offset
        /// </summary>
        static string m_csReflectionUVmat_V_off = "Refl_uvmat V offset";

        /// <summary>
        /// Refelction texture U tiling
        /// </summary>
        static string m_csReflectionUVmat_U_tiling = "Refl_uvmat U tiling";

        /// <summary>
        /// Refletion V texture tiliing
        /// </summary>
        static string m_csReflectionUVmat_V_tiling = "Refl_uvmat V tiling";

        /// <summary>
        /// Reflection map rotation
        /// </summary>
        static string m_csReflectionMapRotation = "Refl_uvmat UV rotation angle";

        /// <summary>
        /// Transmission texture U offset
        /// </summary>
        static string m_csTransmissionUVmat_U_off = "Trans_uvmat U offset";

        /// <summary>
        /// Transmission tex tuture V offset
        /// </summary>
        static string m_csTransmissionUVmat_V_off = "Trans_uvmat V offset";

        /// <summary>
        /// Transmission tex U tiling
        /// </summary>
        static string m_csTransmissionUVmat_U_tiling = "Trans_uvmat U tiling";

        /// <summary>
        /// Transmission tex V tiling
        /// </summary>
        static string m_csTransmissionUVmat_V_tiling = "Trans_uvmat V tiling"; 

        /// <summary>
        /// Transmission tex V rotation
        /// </summary>
        static string m_csTransmissionMapRotation = "Trans_uvmat UV rotation angle";

        /// <summary>
        /// Bump texture U offset
        /// </summary>
        static string m_csBumpUVmat_U_off = "Bump_uvmat U offset";

        /// <summary>
        /// Bump texture V offset
        /// </summary>
        static string m_csBumpUVmat_V_off = "Bump_uvmat V offset";

        /// <summary>
        /// Bump texture U tiling
        /// </summary>
        static string m_csBumpUVmat_U_tiling = "Bump_uvmat U tiling";

        /// <summary>
        /// Bump texture V tiling
        /// </summary>
        static string m_csBumpUVmat_V_tiling = "Bump_uvmat V tiling";

        /// <summary>
        /// Bump texture V rotation
        /// </summary>
        static string m_csBumpMapRotation = "Bump_uvmat UV rotation angle";

        /// <summary>
        /// TRasmission samples count
        /// </summary>
        static string m_csTrasmissionSamplesCount = "Trasmission samples count";

        /// <summary>
        /// Reflection samples count
        /// </summary>
        static string m_csReflectionSamplesCount = "Reflection samples count"; 

        /// <summary>
        /// Trasmission color
        /// </summary>
        static string m_csTrasmissionColor = "Transmission color";

        /// <summary>
        /// Reflection Color
        /// </summary>
        static string m_csReflectionColor = "Reflection color";

        /// <summary>
        /// Dondible sided
        /// </summary>
        static string m_csDoubleSided = "Double sided";

        /// <summary>
        /// Fresnel
        /// </summary>
        static string m_csFresnel = "Fresnel";

        /// <summary>
        /// IOR
        /// </summary>
        static string m_csIor = "IOR";

        /// <summary>
        /// Opacity glosiness
        /// </summary>
        static string m_csOpacityGlossines = "Opacity glossiness angle";

        /// <summary>
        /// Trasmission glossiness
        /// </summary>
        static string m_csTrasmissionGlossines = "Transmission glossiness";

        /// <summary>
        /// TransmissionSamplesCount
        /// </summary>
        static string m_csTransmissionSamplesCount = "Transmission samples count";

        /// <summary>
        /// SpecularHighlights
        /// </summary>
        static string m_csSpecularHighlights = "Specular highlights";

        /// <summary>
        /// Bump texture
        /// </summary>
        static string m_csBumpTexture = "Bump texture";

        #region enum Channel

        /// <summary>
        /// Enumerate to get the channels on the object material
        /// </summary>
        public enum MapChannels
        {
            /// <summary>
            /// Diffuse channel - Color or image.
            /// </summary>
            DiffColorOrMap = 1,
            /// <summary>
            /// Reflection
            /// </summary>
            ReflColorOrMap = 2,
            /// <summary>
            /// Transmission
            /// </summary>
            TranColorOrMap = 3,
            /// <summary>
            /// Bump
            /// </summary>
            BumpColorOrMap = 4
        }
        #endregion

        #region Texture Channel

        /// <summary>
        /// Current texture channel of the material
        /// </summary>
        MESH_CHANNEL m_cCurTextChannel = MESH_CHANNEL.MCL_TEX0;

        /// <summary>
        /// Able to get or set the current texture channel
        /// </summary>
        public MESH_CHANNEL TextChannel
        {
            // The default is MCL_TEX0. LoadMap reads this field to choose the texture channel, so
            // set it before loading a map.
            get { return m_cCurTextChannel; }
            set { m_cCurTextChannel = value; }
        }

        #endregion

        #region DiffuseIntensity

        /// <summary>
        /// Return the name of the Diffuse color difintion
        /// </summary>
        public static string DiffuseColor
        {
            // These static properties return the property keys passed as csName to the native
            // property calls. Changing the text changes which native property is addressed.
            get { return OneRayMaterial.m_csDiffuseColor; }
        }

        /// <summary>
        /// Return the name of the Diffuse UV map U offset property
        /// </summary>
        public static string DiffuseUV_Uoff
        {
            get { return OneRayMaterial.m_csDiffuseUVmat_U_off; }
        }

        /// <summary>
        /// Return the name of the Diffuse UV map V offset property
        /// </summary>
        public static string DiffuseUV_Voff
        {
            get { return OneRayMaterial.m_csDiffuseUVmat_V_off; }
        }

        /// <summary>
        /// Return the name of the Diffuse UV map U tiling property
        /// </summary>
        public static string DiffuseUV_Utiling
        {
            get { return OneRayMaterial.m_csDiffuseUVmat_U_tiling; }
        }

        /// <summary>
        /// Return the name of the Diffuse UV map V tiling property
        /// </summary>
        public static string DiffuseUV_Vtiling
        {
            get { return OneRayMaterial.m_csDiffuseUVmat_V_tiling; }
        }

        /// <summary>
        /// Return the name of the Diffuse UV rotation property
        /// </summary>
        public static string DiffuseMapRotation
        {
            get { return OneRayMaterial.m_csDiffuseMapRotation; }
        }

        /// <summary>
        /// Return the name of the Reflection UV map U offset property
        /// </summary>
        public static string ReflectionUV_Uoff
        {
            get { return OneRayMaterial.m_csReflectionUVmat_U_off; }
        }

        /// <summary>
        /// Return the name of the Reflection V offset property
        /// </summary>
        public static string ReflectionUV_Voff
        {
            get { return OneRayMaterial.m_csReflectionUVmat_V_off; }
        }

        /// <summary>
        /// Return the name of the Reflection UV tiling property
        /// </summary>
        public static string ReflectionUV_Utiling
        {
            get { return OneRayMaterial.m_csReflectionUVmat_U_tiling; }
        }

        /// <summary>
        /// Return the name of the Reflection V tiling property
        /// </summary>
        public static string ReflectionUV_Vtiling
        {
            get { return OneRayMaterial.m_csReflectionUVmat_V_tiling; }
        }

        /// <summary>
        /// Return the name of the Reflection map rotation property
        /// </summary>
        public static string ReflectioneMapRotation
        {
            get { return OneRayMaterial.m_csReflectionMapRotation; }
        }

        /// <summary>
        /// Return the name of the transmission U offset property
        /// </summary>
        public static string TransmissionUV_Uoff
        {
            get { return OneRayMaterial.m_csTransmissionUVmat_U_off; }
        }

        /// <summary>
        /// Return the name of transmision V offset property
        /// </summary>
        public static string TransmissionUV_Voff
        {
            get { return OneRayMaterial.m_csTransmissionUVmat_V_off; }
        }

        /// <summary>
        /// Return the name of transmission U tilign
        /// </summary>
        public static string TransmissionUV_Utiling
        {
            get { return OneRayMaterial.m_csTransmissionUVmat_U_tiling; }
        }

        /// <summary>
        /// Return the name of transmision V tiling property
        /// </summary>
        public static string TransmissionUV_Vtiling
        {
            get { return OneRayMaterial.m_csTransmissionUVmat_V_tiling; }
        }

        /// <summary>
        /// Return the name of transmission map rotation
        /// </summary>
        public static string TransmissionMapRotation
        {
            get { return OneRayMaterial.m_csTransmissionMapRotation; }
        }

        /// <summary>
        /// Return the name of bump texture U offset
        /// </summary>
        public static string BumpUV_Uoff
        {
            get { return OneRayMaterial.m_csBumpUVmat_U_off; }
        }

        /// <summary>
        /// Return the name of bump texture V offset
        /// </summary>
        public static string BumpUV_Voff
        {
            get { return OneRayMaterial.m_csBumpUVmat_V_off; }
        }

        /// <summary>
        /// Return the name of the bump texture U tiling property
        /// </summary>
        public static string BumpUV_Utiling
        {
            get { return OneRayMaterial.m_csBumpUVmat_U_tiling; }
        }

        /// <summary>
        /// Return the name of the bump texture V tiling property
        /// </summary>
        public static string BumpUV_Vtiling
        {
            get { return OneRayMaterial.m_csBumpUVmat_V_tiling; }
        }

        /// <summary>
        /// Retrun the name of the bump texture map rotation propeerty
        /// </summary>
        public static string BumpMapRotation
        {
            get { return OneRayMaterial.m_csBumpMapRotation; }
        }
        #endregion

        #region SamplesCount

        /// <summary>
        /// Return the name of the transmission sample count property
        /// </summary>
        public static string TrasmissionSamplesCount
        {
            get { return  OneRayMaterial.m_csTrasmissionSamplesCount; }
        }

        /// <summary>
        /// Return the name of the reflection count property
        /// </summary>
        public static string ReflectionSamplesCount
        {
            get { return OneRayMaterial.m_csReflectionSamplesCount; }
        }
        #endregion
        #region Color

        /// <summary>
        /// Retrun the name of the transmission color property
        /// </summary>
        public static string TrasmissionColor
        {
            get { return OneRayMaterial.m_csTrasmissionColor; }
        }

        /// <summary>
        ///  Return the name of the reflection color property
        /// </summary>
        public static string ReflectionColor
        {
            get { return OneRayMaterial.m_csReflectionColor; }
        }
        #endregion
        #region BooleanValue

        /// <summary>
        /// Return the name of the double sided property
        /// </summary>
        public static string DoubleSided
        {
            get { return OneRayMaterial.m_csDoubleSided; }
        }

        /// <summary>
        /// Return the name of the fresnel property
        /// </summary>
        public static string Fresnel
        {
            get { return OneRayMaterial.m_csFresnel; }
        }
        #endregion

        #region DoubleValue
        /// <summary>
        /// Return the name of the IOR
        /// </summary>
        public static string IOR
        {
            get { return OneRayMaterial.m_csIor; }
        }

        /// <summary>
        /// Return the name of the opacity glossiness property
        /// </summary>
        public static string OpacityGlossines
        {
            get { return OneRayMaterial.m_csOpacityGlossines; }
        }

        /// <summary>
        /// Return the name of the trasmision glossiness property
        /// </summary>
        public static string TrasmissionGlossines
        {
            get { return  OneRayMaterial.m_csTrasmissionGlossines; }
        }

        /// <summary>
        /// Return the name of the transmission sample count property
        /// </summary>
        public static string TransmissionSamplesCount
        {
            get { return OneRayMaterial.m_csTransmissionSamplesCount; }
        }

        /// <summary>
        /// Return the name of the specular highlights property
        /// </summary>
        public static string SpecularHighlights
        {
            get { return OneRayMaterial.m_csSpecularHighlights; }
        }

        /// <summary>
        /// Return the name of the Bump texture property
        /// </summary>
        public static string BumpTexture
        {
            get { return OneRayMaterial.m_csBumpTexture; }
        }
        #endregion

        #region OneRayObject Overrides

        /// <summary>
        /// Init the real handel that will work in pair
        /// </summary>
        /// <param name="hHandle"></param>
        public OneRayMaterial(UIntPtr hHandle)
            : base()
        {
            // The handle is used as given. Every property and method below passes OneHandle to the
            // native side.
            base.OneHandle = hHandle;
            base.OneType = OneRayType.Material;
        }
        #endregion

        /// <summary>
        /// Material has the controller plugin
        /// </summary>
        public bool HasController
        {
            get
            {
                // Any non-zero native result counts as true.
                if (iMatHasController(base.OneHandle) == 0)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Return the Refraction index of the material
        /// </summary>
        public double Ior
        {
            get 
            {
                double dIor = 0;
                // Only the value is returned here. GetProp returns the status as well.
                MatPropGetAsDouble(OneHandle, OneRayMaterial.IOR,out dIor);
                return dIor;
            }
            // The setter uses the same IOR key as the getter, through the double setter.
            set { iMatPropSetAsDouble(OneHandle, OneRayMaterial.IOR, value); }
        }

        #region Metod

        /// <summary>
        /// Set one color into Material pro0perty by name
        /// </summary>
        /// <param name="csProp">Property to set a value to</param>
        /// <param name="cColor">Color value to set on color property</param>
        public OneStatus SetProp(string csProp ,Color cColor)
        {
            double R;
            double G;
            double B;

            R = Convert.ToDouble(cColor.R) / 255;
            G = Convert.ToDouble(cColor.G) / 255;
            B = Convert.ToDouble(cColor.B) / 255;
            // Only R, G and B are sent. The alpha of cColor is not passed to the native side.
            return (OneStatus)iMatPropSetAsColor(OneHandle, csProp, R, G, B);
        }

        /// <summary>
        /// Set the property of the material to one bool value
        /// </summary>
        /// <param name="csProp">Property Name</param>
        /// <param name="p2">Value to set</param>
        public OneStatus SetProp(string csProp, bool p2)
        {
            // The bool is sent as 1 or 0 through MatPropSetAsBool.
            return (OneStatus)MatPropSetAsBool(OneHandle, csProp, p2);
        }

        /// <summary>
        /// Set the property of the material to one double value
        /// </summary>
        /// <param name="p1">Property Name</param>
        /// <param name="p2">Value to set</param>
        public OneStatus SetProp(string p1, double p2)
        {
            // The overload chosen decides the native entry point. SetProp(name, 1) binds to the
            // Int32 overload and SetProp(name, 1.0) binds to this one, so the literal's type picks
            // which setter is used.
            return (OneStatus)iMatPropSetAsDouble(OneHandle, p1, p2);
        }
        /// <summary>
        /// Retrieve the double value of the property of the maerial
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public OneStatus GetProp(string p1, out double p2)
        {
           // p2 receives whatever the native side writes. The status is passed back as a
           // OneStatus.
           Int32 nRes =  MatPropGetAsDouble(OneHandle, p1, out p2);
            return (OneStatus)nRes;
        }

        /// <summary>
        ///  Set the property of the material to one integer value
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public OneStatus SetProp(string p1, Int32 p2)
        {
            // This goes to the integer setter, separate from the double and bool ones.
            return (OneStatus)MatPropSetAsInt(OneHandle, p1, p2);
        }

        /// <summary>
        /// Return the matrial property Count
        /// </summary>
        public Int32 GetPropertyCount()
        {
            // Returns the native count as-is.
            return MatGetPropertyCount(OneHandle);
        }

        /// <summary>
        /// Get the name of the material property at the index
        /// </summary>
        public bool GetProperty(Int32 i, out string csName)
        {
            // Returns false, with csName empty, when the handle is zero or the native read fails.
            return MatGetProperty(OneHandle ,i, out csName);
        }

        /// <summary>
        /// Set the material logo on the any material property as texture
        /// </summary>
        /// <param name="csLogoPath">Path for the logo</param>
        public OneStatus LogoSet(string csLogoPath)
        {
            // The path string is passed as UTF-16, and the status is returned as a OneStatus.
            return (OneStatus)iMatLogoSet(OneHandle, csLogoPath);
        }

        /// <summary>
        /// Set the traslation of the logo with two double at X,Y plane
        /// </summary>
        /// <param name="dX">horisontal translation</param>
        /// <param name="dY">vertical translation</param>
        /// <param name="nChannel">Channel of the logo</param>
        /// <returns></returns>
        public OneStatus LogoSetTraslation(double dX, double dY , Int32 nChannel)
        {
            // dX and dY are applied to the logo on the given channel. The channel number is passed
            // as an Int32.
            return (OneStatus)iMatLogoSetTraslation(OneHandle,dX,dY,nChannel);
        }
        #endregion

        #region Internal

        /// <summary>
        /// Retrieve a double property of the material
        /// </summary>
        /// <param name="hHandle">The handel to the object</param>
        /// <param name="csName">the name of the property requested</param>
        /// <param name="dVal">one double receives this value</param>
        /// <returns></returns>
        internal Int32 MatPropGetAsDouble(UIntPtr hHandle, string csName, out double dVal)
        {
            // This is a thin pass-through, so callers outside the class do not use the extern
            // directly.
            return iMatPropGetAsDouble(hHandle, csName, out dVal);
        }

        /// <summary>
        /// Set an integer property of the material
        /// </summary>
        /// <param name="hHandle"></param>
        /// <param name="csName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal int MatPropSetAsInt(UIntPtr hHandle, string csName, int value)
        {
            // This is a thin pass-through to the native integer setter.
            return iMatPropSetAsInt(hHandle, csName, value);
        }

        /// <summary>
        /// Set the material property to bool
        /// </summary>
        /// <param name="m_hHandle"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        internal int MatPropSetAsBool(UIntPtr m_hHandle, string p1, bool p2)
        {
            // The native side takes an Int32, so true becomes 1 and false becomes 0.
            Int32 nVal = 0;
            if (p2 == true)
                nVal = 1;
            return iMatPropSetAsBool(m_hHandle, p1, nVal);
        }

        /// <summary>
        /// Retrieve the count of the material properties
        /// </summary>
        /// <param name="hHandle">The handle to the class</param>
        /// <returns></returns>
        internal int MatGetPropertyCount(UIntPtr hHandle)
        {
            // This is a thin pass-through to the native count.
            return iMatGetPropertyCount(hHandle);
        }

        /// <summary>
        /// Retrieve the name of the material property at the index
        /// </summary>
        /// <param name="hHandle">The handle to the class</param>
        /// <returns></returns>
        internal bool MatGetProperty(UIntPtr hHandle, int i, out string csName)
        {
            // csName is set to empty first, so it is assigned on every return path, as an out
            // parameter must be.
            csName = string.Empty;
            // A zero handle returns false without making a native call.
            if (hHandle == UIntPtr.Zero)
                return false;

            // The property name gets 512 characters of room, marshalled as UTF-16.
            StringBuilder csb = new StringBuilder(512);
            Int32 nRes = iMatGetProperty(hHandle, i, csb);
            // On any status other than OK, csName stays empty and false is returned.
            if (nRes != (Int32)OneStatus.OK)
                return false;

            csName = csb.ToString();
            return true;
        }
        #endregion

        /// <summary>
        /// Load a map image into a channel of the material
        /// </summary>
        /// <param name="csPath"></param>
        /// <param name="nMapChannel"></param>
        public OneStatus LoadMap(string csPath, MapChannels nMapChannel)
        {
            // The map channel is sent as its enum number, 1 to 4 from Diffuse to Bump. The texture
            // channel is sent as the current MESH_CHANNEL value minus 8, so TextChannel decides
            // which texture slot is used.
            return (OneStatus)iMatLoadMap(OneHandle, csPath, (Int32)nMapChannel, (Int32)(m_cCurTextChannel-8));
        }
    }
}
