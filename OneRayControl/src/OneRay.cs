/*
 * Wraps native scene nodes exported by OneRay.dll. Each OneRayObject holds an unmanaged node
 * handle and forwards naming, material, selection, visibility, transform, normal, winding and UV
 * calls to C exports, casting their integer results to OneStatus. Children and ChildrenAsModel
 * read the native child list by index and build a managed tree of wrappers in m_cItems, passing
 * the shared OneRayWrap down to each child. While the handle is zero, Name falls back to the
 * managed ColoredName field, so a wrapper can carry a label before it is bound to a node.
 * OneRayMesh adds a native child count and a name that shows it.
 */
using OneGeomLib;
using System.Collections.Generic;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;


namespace OneRayControl
{
    /// <summary>
    /// A managed proxy for one native node. Most members read OneHandle and pass it to the DLL, so
    /// the handle must be set before those members are used. Apart from OneType, ColoredName and
    /// the child list, the wrapper keeps no copy of the node's state.
    /// </summary>
    public class OneRayObject
    {
        //------------- Native Methods ----------------
       #region Native C ExternsDLL Importations
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTrfTranslate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTrfTranslate(UIntPtr hHandle, double x, double y, double z);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTrfRotate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTrfRotate(UIntPtr hHandle, double dVal);  
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTrfScale", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTrfScale(UIntPtr hHandle, double x, double y, double z);
        //========== NAME ==========
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeNameSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iNodeNameSet(UIntPtr hHandle, [MarshalAs(UnmanagedType.LPWStr)] string csName);
        /// <summary>
        /// The export fills the caller's StringBuilder, which Name creates with a capacity of 512
        /// characters. The Unicode CharSet marshals it as wide characters.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeNameGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeNameGet(UIntPtr hHandle, StringBuilder csbName);
        //========== MATERIAL ==========
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSetMaterial", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeMaterialSet(UIntPtr hHandle, UIntPtr hMatHandle);
        /// <summary>
        /// Returns a zero handle when the node has no material, and Material turns that into null.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetMaterial", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iNodeMaterialGet(UIntPtr hHandle);
        //========== Tree walking ==========
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeChildrenGetCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeChildrenGetCount(UIntPtr hHandle);
        /// <summary>
        /// Pairs with iNodeChildrenGetCount for indexed access. Both tree walkers treat a zero
        /// handle as a missing child and skip it.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeChildrenGetAt", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iNodeChildrenGetAt(UIntPtr hHandle, int nIndex);
        /// <summary>
        /// IsType reads this value. ModelType reads iNodeModelTypeGet instead, and ChildrenAsModel
        /// branches on that one.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTypeGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTypeGet(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeModelTypeGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeModelTypeGet(UIntPtr hHandle);

        /// <summary>
        /// Returns the user-data handle and reports through nSubAssetType what kind of object it
        /// is. RetrieveUserData maps 1 to a light and 2 to a mesh.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeRetrieveUserData", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iNodeRetrieveUserData(UIntPtr hHandle, out int nType, out int nSubAssetType);

        /// <summary>
        /// The IsType and ModelType setters both write through this one export.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTypeSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTypeSet(UIntPtr hHandle, int nValue);
        //========== GEOM OPs ==========
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeReverseNormals", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeReverseNormals(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeNormalsUpward", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeNormalsUpward(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeReverseWinding", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeReverseWinding(UIntPtr hHandle);
        /// <summary>
        /// Selection is exchanged as an int: Select sends 1 or 0, and any nonzero value reads as
        /// selected.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSelectionSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeSelectionSet(UIntPtr hHandle, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSelectionGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeSelectionGet(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeCreateQuad", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeCreateQuad(UIntPtr hMesh,  
            double width, double height, double x, double y, double depth);
        /// <summary>
        /// Creates a named node of the given integer type under hParent and returns its handle.
        /// CreateGroup treats a zero return as failure.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeCreateType", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iNodeCreateType(string csName, int nType, UIntPtr hParent);
        /// <summary>
        /// The first handle is the node being moved and the second is its new parent.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeMove", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeMove(UIntPtr hHandle, UIntPtr hParent);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSpanUV", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeSpanUV(UIntPtr hHandle, double dU, double dV);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeScaleUV", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeScaleUV(UIntPtr hHandle, double dU, double dV);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeTraslateUV", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeTraslateUV(UIntPtr hHandle, double dU, double dV);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSetHide", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeSetHide(UIntPtr hHandle, int nValue);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeDelete", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeDelete(UIntPtr hHandle);
        #endregion
        //------------- Class and Attributes members ----------------
        public UIntPtr m_hHandle = UIntPtr.Zero; // This object handle
        /// <summary>
        /// Only the OneHandleParent property reads or writes this field. None of the native calls
        /// in this class use it.
        /// </summary>
        public UIntPtr m_hHandleParent = UIntPtr.Zero; // To which one it belongs
        /// <summary>
        /// This shared OneRayWrap instance is handed to each child built by Children and
        /// ChildrenAsModel, and to lights built by RetrieveUserData.
        /// </summary>
        public OneRayWrap m_cOneRay = null;
        /// <summary>
        /// Children and ChildrenAsModel fill this list. Both walkers recreate it if it was set to
        /// null through Items.
        /// </summary>
        public List<OneRayObject> m_cItems = new List<OneRayObject>(); // Children objects
        public OneRayWrap OneRay
        {
            get
            {
                return m_cOneRay;
            }
            set
            {
                m_cOneRay = value;
            }
        }

        /// <summary>
        /// A managed type tag set by CreateGroup and the OneRayMesh constructors. Unlike IsType,
        /// the OneType property never touches the native node.
        /// </summary>
        private OneRayType m_cType;
        /// <summary>
        /// Holds the name used in place of the native name while OneHandle is zero.
        /// OneRayMaterialProp stores its label here.
        /// </summary>
        private string m_csColoredName;

        /// <summary>
        /// Both accessors go to the native node on every use, so the getter reports the node's
        /// current selection rather than a cached value.
        /// </summary>
        public bool Select
        {
            get
            {
                int n = iNodeSelectionGet(OneHandle);
                if (n == 0)
                    return false;
                return true;
            }
            set
            {
                int nVal = value ? 1 : 0;
                iNodeSelectionSet(m_hHandle, nVal);
            }
        }
        /// <summary>
        /// This property is write-only: hidden state can be pushed to the node but not read back.
        /// true is sent as 1 and false as 0.
        /// </summary>
        public bool OneHidden
        {
            set
            {
                int nValue = 0;
                if (value == true)
                    nValue = 1;
                iNodeSetHide(OneHandle, nValue);
            }
        }
        public List<OneRayObject> Items
        {
            get {
                return m_cItems;
            }
            set
            {
                m_cItems = value;
            }
        }
        /// <summary>
        /// The raw native int is cast straight to OneRayType, so a value with no matching member
        /// comes back as an unnamed enum value.
        /// </summary>
        public OneRayType IsType
        {
            get
            {
                return (OneRayType)iNodeTypeGet(OneHandle);
            }
            set
            {
                iNodeTypeSet(OneHandle, (int)value);
            }
        }
        /// <summary>
        /// The getter reads a separate model-type export, while the setter goes through
        /// iNodeTypeSet just like IsType.
        /// </summary>
        public OneRayType ModelType
        {
            get
            {
                return (OneRayType)iNodeModelTypeGet(OneHandle);
            }
            set
            {
                iNodeTypeSet(OneHandle, (int)value);
            }
        }

        //========== GEOM OPS ==========
        // Flip normals direction
        public OneGeomLib.OneStatus FlipNormals()
        {
            // The native status code is cast to OneStatus unchanged; the wrapper adds no checks of
            // its own.
            return (OneGeomLib.OneStatus)iNodeReverseNormals(OneHandle);

        }
        public OneGeomLib.OneStatus ReverseWinding()
        {
            return (OneGeomLib.OneStatus)iNodeReverseWinding(OneHandle);
        }

        public OneGeomLib.OneStatus NormalsUpward()
        {
            return (OneGeomLib.OneStatus)iNodeNormalsUpward(OneHandle);
        }
        //========== Tree Walking ==========
        public OneGeomLib.OneStatus ChildrenAsModel()
        {
            // Wraps each nonzero native child, shares m_cOneRay with it, and branches on
            // ModelType. UserGroup nodes and nodes of any other type are walked recursively.
            // UserInstance nodes are not descended into; RetrieveUserData is called on them
            // instead. Children are appended to whatever m_cItems already holds, so a second call
            // lists each child again. The method returns OK even when some child handles are zero.
            if (m_cItems == null)
                m_cItems = new List<OneRayObject>();
            int nCount = iNodeChildrenGetCount(OneHandle); // from node
            for (int i = 0; i < nCount; ++i)
            {
                UIntPtr hHandle = iNodeChildrenGetAt(OneHandle, i);
                if (hHandle != UIntPtr.Zero)
                {
                    OneRayObject cObj = new OneRayObject();
                    cObj.m_cOneRay = m_cOneRay;
                    cObj.OneHandle = hHandle;
                    // Check type
                    if (cObj.ModelType == OneRayType.UserGroup)
                    {
                        // Load node tree
                        cObj.ChildrenAsModel();
                        // A group's subtree is loaded before the group is added, so its Items are
                        // already complete when it appears in this list.
                        m_cItems.Add(cObj);

                    }
                    else if (cObj.ModelType == OneRayType.UserInstance)
                    {
    
                        OneRayObject cItem = null;
                        OneRayType cSubAssetType = OneRayType.None;
                        // For an instance, the node's user data is resolved through the sub-asset
                        // code rather than by walking its children.
                        cObj.RetrieveUserData(out cItem, out cSubAssetType);
                        m_cItems.Add(cObj);
                        
                    }

                    else
                    {
                        // Nodes of any other model type are still walked, so their descendants are
                        // loaded too.
                        cObj.ChildrenAsModel();
                        m_cItems.Add(cObj);
                    }
                }
            }
            return OneGeomLib.OneStatus.OK;
        }


        /// <summary>
        /// Asks the node for its user-data handle and wraps it according to the sub-asset code.
        /// Code 1 gives a OneRayLight bound to the shared OneRayWrap, and code 2 gives a
        /// OneRayMesh. A zero handle returns NULL_POINTER. Any other code returns OK with cObj null
        /// and SubAssetType None, so callers must check cObj, not only the status.
        /// </summary>
        public OneGeomLib.OneStatus RetrieveUserData( out OneRayObject cObj, out OneRayType SubAssetType)
        {
            cObj = null;
            SubAssetType = OneRayType.None;
            int nType = -1;
            int nSubA = -1;
            UIntPtr hUserDatP = iNodeRetrieveUserData(OneHandle, out nType, out nSubA);
            if (hUserDatP == UIntPtr.Zero)
            {
                return OneGeomLib.OneStatus.NULL_POINTER;
            }
            if (nSubA == 1)
            {
                SubAssetType = OneRayType.Light;
                cObj = new OneRayLight( m_cOneRay , hUserDatP );

                return OneGeomLib.OneStatus.OK;    
            }

            if (nSubA == 2)
            {
                SubAssetType = OneRayType.Mesh;
                // The mesh wrapper receives only the handle; no OneRayWrap is passed to it.
                cObj = new OneRayMesh(hUserDatP);
                return OneGeomLib.OneStatus.OK;
            }
                       
            return OneGeomLib.OneStatus.OK;


        }




        /// <summary>
        /// A recursive walk with no type checks: each nonzero child is wrapped, added and then
        /// walked, so the whole subtree lands in nested Items lists in native index order. Like
        /// ChildrenAsModel, it appends without clearing and always returns OK.
        /// </summary>
        public OneGeomLib.OneStatus Children()
        {
            if( m_cItems == null )
                m_cItems = new List<OneRayObject>();
            int nCount = iNodeChildrenGetCount(OneHandle); // from node
            for (int i = 0; i < nCount; ++i)
            {
                UIntPtr hHandle = iNodeChildrenGetAt(OneHandle, i);
                if (hHandle != UIntPtr.Zero)
                {
                    OneRayObject cObj = new OneRayObject();
                    cObj.m_cOneRay = m_cOneRay;
                    cObj.OneHandle = hHandle;
                    m_cItems.Add(cObj);
                    // Inside that
                    cObj.Children();
                }
            }
            return OneGeomLib.OneStatus.OK;
        }
        //========== C++ Native Handle ==========
        public UIntPtr OneHandle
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
        public UIntPtr OneHandleParent
        {
            get
            {
                return m_hHandleParent;
            }
            set
            {
                m_hHandleParent = value;
            }
        }
        public OneRayType OneType
        {
            get
            {
                return m_cType;
            }
            set
            {
                m_cType = value;
            }
        }
        public string ColoredName
        {
            get
            {
                return m_csColoredName;
            }
            set
            {
                m_csColoredName = value;
            }
        }
        /// <summary>
        /// Passes the size, offset and depth straight to the native export, which builds the quad
        /// on this node.
        /// </summary>
        public OneGeomLib.OneStatus CreateQuad(
            double width, double height, double x, double y, double depth)
        {
            return (OneGeomLib.OneStatus)iNodeCreateQuad(
                OneHandle,
                width, height, x, y, depth);
        }
        // What's inside the shape
        public enum MESH_CHANNEL
        {
            /// <summary>
            /// Members take implicit values starting at 0, so MCL_TEX0 is 8 and MCL_SIZE is 16, the
            /// count of channels before it.
            /// </summary>
            MCL_VERTEX,
            MCL_USER0, // Joints,
            MCL_NORMAL,
            MCL_COLOR,
            MCL_USER1,// Influences and weights
            MCL_USER2,
            MCL_USER3,
            MCL_USER4,
            MCL_TEX0,
            MCL_TEX1,
            MCL_TEX2,
            MCL_TEX3,
            MCL_TEX4,
            MCL_TEX5,
            MCL_TEX6,
            MCL_TEX7,
            MCL_SIZE, // Must be always the last
        };
        /// <summary>
        /// Binds to an existing native node. The OneRayWrap and the OneType tag stay at their
        /// defaults.
        /// </summary>
        public OneRayObject(UIntPtr hHandle)
        {
            OneHandle = hHandle;
        }
        /// <summary>
        /// Creates an unbound wrapper: with a zero handle, Name reads and writes ColoredName
        /// instead of the native node.
        /// </summary>
        public OneRayObject()
        {
            OneHandle = UIntPtr.Zero;
        }
        /// <summary>
        /// The finaliser neither releases nor deletes the native node.
        /// </summary>
        ~OneRayObject()
        {
        }
        public string Name
        {
            get
            {
                // With a zero handle this returns ColoredName, which is null if no label was ever
                // set.
                if ( OneHandle == UIntPtr.Zero )
                {
                    return ColoredName;                    
                }
                string sRetVal = string.Empty;
                StringBuilder cNameBuf = new StringBuilder(512);
                int nResult = iNodeNameGet(OneHandle, cNameBuf);
                // Any non-OK status yields an empty string rather than null, so callers cannot
                // tell a failed read from an empty name.
                if (nResult != (int)OneGeomLib.OneStatus.OK)
                    return sRetVal;
                sRetVal = cNameBuf.ToString();
                if (IsType == OneRayType.Light)
                {
                    sRetVal = sRetVal;
                }
                if (IsType == OneRayType.Transform)
                {
                    sRetVal = sRetVal;
                }
                if (IsType == OneRayType.Mesh)
                {
                    sRetVal = sRetVal;
                }
                return sRetVal;
            }
            set
            {
                // Exceptions from the native call, such as a missing DLL or entry point, are
                // caught and dropped, so a failed rename produces no error.
                try
                {
                    if (OneHandle == UIntPtr.Zero)
                    {
                        ColoredName = value;
                    }
                    else
                    {
                        iNodeNameSet(OneHandle, value);
                    }
                }
                catch(Exception)
                {
                    
                }
            }
        }
        /// <summary>
        /// Each read builds a new OneRayMaterial around the native handle, so two reads give
        /// separate wrappers for the same material. A zero node handle or a node with no material
        /// gives null.
        /// </summary>
        public OneRayMaterial Material
        {
            get
            {
                if (OneHandle == UIntPtr.Zero)
                    return null;
                UIntPtr hMatHandle = iNodeMaterialGet(OneHandle);
                if (hMatHandle == UIntPtr.Zero)
                    return null;
                OneRayMaterial cMat = new OneRayMaterial(hMatHandle);
                return cMat;
            }
            set
            {
                // Assigning null clears the material by passing a zero handle.
                if (value == null)
                {
                    iNodeMaterialSet(OneHandle, UIntPtr.Zero);
                    return;
                }
                iNodeMaterialSet(OneHandle, value.OneHandle);
            }
        }
        /// <summary>
        /// Sends the point's x, y and z to the native translate. No getter reads the transform
        /// back, and Scale follows the same pattern.
        /// </summary>
        public OneGeomLib.OnePoint3D Traslate
        {
            set
            {
                iNodeTrfTranslate(this.OneHandle, value.x, value.y, value.z);
            }
        }
        public OneGeomLib.OnePoint3D Scale
        {
            set
            {
                iNodeTrfScale(this.OneHandle, value.x, value.y, value.z);
            }
        }
        /// <summary>
        /// Only a single angle is sent; no axis is passed.
        /// </summary>
        public double Rotate
        {
            set
            {
                iNodeTrfRotate(this.OneHandle, value);
            }
        }
        // Unified Object creation
        public OneRayObject CreateGroup(string csName)
        {
            // Creates the group as a native child of this node; a zero handle means creation
            // failed, and null is returned. The wrapper gets OneType UserGroup but no OneRayWrap.
            UIntPtr hHandle = iNodeCreateType(
                csName,
                100, // User group 
                this.OneHandle);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            OneRayObject cObj = new OneRayObject();
            cObj.OneHandle = hHandle;
            cObj.OneType = OneRayType.UserGroup;
            return cObj;
        }
        /// <summary>
        /// Moves this node, not cChild, under cChild's node, because iNodeMove takes the moved node
        /// first and the new parent second. A null cChild returns MISSED_TARGET without calling the
        /// DLL.
        /// </summary>
        public OneGeomLib.OneStatus MoveToParent(OneRayObject cChild)
        {
            if (cChild == null)
                return OneGeomLib.OneStatus.MISSED_TARGET;

            return (OneGeomLib.OneStatus)iNodeMove(
                this.OneHandle, 
                cChild.OneHandle);
        }
        /// <summary>
        /// Deletes the native node, but the wrapper keeps its handle value unchanged afterwards.
        /// </summary>
        public OneGeomLib.OneStatus OneDelete()
        {
            return (OneGeomLib.OneStatus)iNodeDelete(
                this.OneHandle);
        }
        /// <summary>
        /// SpanUV, ScaleUV and TraslateUV each pass the two UV values with this node's handle to
        /// the matching export and return its status unchanged.
        /// </summary>
        public OneGeomLib.OneStatus SpanUV(double dU , double dV)
        {
            return (OneGeomLib.OneStatus)iNodeSpanUV(
                this.OneHandle, dU ,dV);
        }
        public OneGeomLib.OneStatus ScaleUV(double dU, double dV)
        {
            return (OneGeomLib.OneStatus)iNodeScaleUV(
                this.OneHandle, dU, dV);
        }
        public OneGeomLib.OneStatus TraslateUV(double dU, double dV)
        {
            return (OneGeomLib.OneStatus)iNodeTraslateUV(
                this.OneHandle, dU, dV);
        }
    }

    /// <summary>
    /// A mesh view of a node. It keeps its own List&lt;OneRayMesh&gt;, which hides the base Items,
    /// and replaces the base Children walk with a native child count.
    /// </summary>
    public class OneRayMesh : OneRayObject
    {
        //========== C++ exports ==========
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeMeshChildrenCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        static extern int iNodeMeshChildrenCount(UIntPtr hHandle);
        /// <summary>
        /// This list is separate from the inherited m_cItems, and nothing in this class fills it.
        /// </summary>
        List<OneRayMesh> m_cChild = new List<OneRayMesh>();
        public OneRayMesh(UIntPtr hHandle)
        {
            OneHandle = hHandle;
            OneType = OneRayType.Mesh;
        }
        /// <summary>
        /// Copies only the handle from cObj; its children, label and OneRayWrap are not carried
        /// over.
        /// </summary>
        public OneRayMesh( OneRayObject cObj )
        {
            OneHandle = cObj.OneHandle;
            OneType = OneRayType.Mesh;
        }
        public new List<OneRayMesh> Items
        {
            get
            {
                return m_cChild;
            }
            set
            {
                m_cChild = value;
            }
        }

        /// <summary>
        /// This property hides the base Children method, so through a OneRayMesh reference Children
        /// is a count from the native export rather than a tree walk.
        /// </summary>
        public new int Children
        { 
            get
            {
                return iNodeMeshChildrenCount(OneHandle);
            }
        }
        public string NameDim
        {
            get
            {
                // For a node named Box with 3 children, this gives Box[3].
                string csRetVal = System.Convert.ToString(Children);
                return Name + "[" + csRetVal + "]";
            }
        }
    }
}
