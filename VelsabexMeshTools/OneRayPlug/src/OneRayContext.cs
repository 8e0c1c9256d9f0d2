using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using OneGeomLib;
using OneRayControl;

namespace OneRayPlug
{
    /// <summary>
    /// The state the mesh-tools shell shares with its plug-ins: the renderer, the document, the
    /// three panes, the loaded plug-ins with their panes and operations.
    /// </summary>
    public class OneRayContext
    {
        public enum PluginSide
        {
            SIDE_LEFT,
            SIDE_CENTER,
            SIDE_RIGHT,
            PLUGIN_SERVER,
        }

        public delegate void OwnerCloseEventHandler();

        public static OneRayContext mInstance = null;
        public OwnerCloseEventHandler mClose = null;

        public ContentControl m_cLeftPane = null;
        public ContentControl m_cCenterPane = null;
        public ContentControl m_cRightPane = null;

        private OneRayWrap m_cOneRay = null;
        public OneRayWrap OneRay
        {
            get { return m_cOneRay; }
            set { m_cOneRay = value; }
        }

        private object m_cDocument = null;
        public object Document
        {
            get { return m_cDocument; }
            set { m_cDocument = value; }
        }

        private Dictionary<string, IOneRayPlugin> m_cPlugins = new Dictionary<string, IOneRayPlugin>();
        public Dictionary<string, IOneRayPlugin> Plugins
        {
            get { return m_cPlugins; }
            set { m_cPlugins = value; }
        }

        private Dictionary<string, OneRayUC> m_cPanes = new Dictionary<string, OneRayUC>();
        public Dictionary<string, OneRayUC> Panes
        {
            get { return m_cPanes; }
        }

        private List<OneRayCommander> m_cOperations = new List<OneRayCommander>();
        public List<OneRayCommander> Operations
        {
            get { return m_cOperations; }
        }

        private static string m_csPluginPath = string.Empty;

        [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Unicode)]
        static extern bool iSetDllDirectory(string csPath);

        /// <summary>
        /// Adds the folder to the native DLL search path (Windows only; Mono finds native
        /// libraries through dllmap entries).
        /// </summary>
        public static void SetDllDirectory(string csPath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                iSetDllDirectory(csPath);
            }
        }

        /// <summary>
        /// Lets the assemblies a plug-in needs be found in the folder the plug-ins load from.
        /// </summary>
        public void SetLoadPlugsCallBack()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= OnResolvePlugAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += OnResolvePlugAssembly;
        }

        private static Assembly OnResolvePlugAssembly(object sender, ResolveEventArgs args)
        {
            string csFile = Path.Combine(m_csPluginPath, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(csFile) ? Assembly.LoadFrom(csFile) : null;
        }

        /// <summary>
        /// Loads every plug-in (a class implementing IOneRayPlugin) of the assemblies in the
        /// folder whose file name contains csFilter, and registers its panes and operations.
        /// </summary>
        public OneStatus LoadAllPlugin(string csPath, string csFilter)
        {
            if (!Directory.Exists(csPath))
            {
                return OneStatus.FileNotFound;
            }
            m_csPluginPath = csPath;
            foreach (string csFile in Directory.GetFiles(csPath, "*.dll"))
            {
                if (!string.IsNullOrEmpty(csFilter) && Path.GetFileName(csFile).IndexOf(csFilter, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    continue;
                }
                Type[] cTypes;
                try
                {
                    cTypes = Assembly.LoadFrom(csFile).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    cTypes = ex.Types;
                }
                catch (Exception)
                {
                    continue;   // not a managed assembly
                }
                foreach (Type cType in cTypes)
                {
                    if (cType == null || cType.IsAbstract || !typeof(IOneRayPlugin).IsAssignableFrom(cType) || Plugins.ContainsKey(cType.FullName))
                    {
                        continue;
                    }
                    IOneRayPlugin cPlugin = (IOneRayPlugin)Activator.CreateInstance(cType);
                    Plugins[cType.FullName] = cPlugin;
                    cPlugin.Create(this);
                    foreach (OneRayUC cPane in cPlugin.GetUcPanes(this))
                    {
                        m_cPanes[cPane.Name] = cPane;
                    }
                    m_cOperations.AddRange(cPlugin.GetOperationList(string.Empty));
                }
            }
            return OneStatus.SUCCESS;
        }

        /// <summary>
        /// Puts the pane whose Name is csName into the pane of the given side.
        /// </summary>
        public OneStatus ShowPane(string csName, PluginSide nSide)
        {
            if (string.IsNullOrEmpty(csName))
            {
                return OneStatus.eCodeParameterIsNULL;
            }
            OneRayUC cPane;
            if (!m_cPanes.TryGetValue(csName, out cPane))
            {
                return OneStatus.eCodeFailure;
            }
            ContentControl cTarget = nSide == PluginSide.SIDE_CENTER ? m_cCenterPane
                : nSide == PluginSide.SIDE_LEFT ? m_cLeftPane : m_cRightPane;
            if (cTarget == null)
            {
                return OneStatus.eCodeFailure;
            }
            cTarget.Content = cPane;
            return OneStatus.SUCCESS;
        }

        /// <summary>
        /// Tells every plug-in that the views changed.
        /// </summary>
        public void UpdateAllViews(object sender, int nInt, int nParam)
        {
            foreach (IOneRayPlugin cPlugin in Plugins.Values)
            {
                cPlugin.OnUpdate(sender, nInt, nParam);
            }
        }
    }
}
