/*
 * Connects the mesh tools to the host as a server-side plugin. Create stores the context.
 * GetUcPanes builds the single pane and keeps a reference to it. GetOperationList offers one
 * command whose identifier matches the pane's Name. OnUpdate forwards update notifications to the
 * pane kept by GetUcPanes, so GetUcPanes must run before any update arrives.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using OneGeomLib;
using OneRayPlug;
using OneRayControl;

using Analist_Proj;
using Autodesk.AutoCAD.DatabaseServices;


namespace OneRayPlugAcMeshTools
{
    public class IOneRayPlugAcMeshTools : IOneRayPlugin
    {
        private OneRayPlugAcMeshToolsUC cControl = null;
        private OneRayContext m_cContext = null;
        public OneRayContext.PluginSide OneRayPluginType() { return OneRayContext.PluginSide.PLUGIN_SERVER; }
        public void Create(OneRayContext cContext)
        {
            m_cContext = cContext;
        }

        public List<OneRayUC> GetUcPanes(OneRayContext cContext)
        {
            List<OneRayUC> rControlList = new List<OneRayUC>();
            // Each call builds a new pane and replaces the stored one, so OnUpdate reaches only
            // the most recent pane.
            cControl = new OneRayPlugAcMeshToolsUC(cContext);
            rControlList.Add(cControl);

            return (rControlList);
        }

        public List<OneRayCommander> GetOperationList(string csCmd)
        {
            List<OneRayCommander> rOpList = new List<OneRayCommander>();
            // csCmd is not consulted; every call returns this same single command.
            OneRayCommander cCmd = OneRayCommander.CreateOperation("ONERAY_TOOLS_MESHTOOLS", "Mesh Tools", "/OneRayPlugAcMeshTools;component/images/imgStair.png", "/OneRayPlugAcMeshTools;component/images/imgStairGray.png", false, OneRayContext.PluginSide.PLUGIN_SERVER);
            rOpList.Add(cCmd);

            return (rOpList);
        }

        // Update all component views
        public void OnUpdate(object sender, int nInt, int nParam)
        {
           // cControl starts null, so this throws NullReferenceException if no pane has been
           // created yet.
           cControl.OnUpdate(sender, nInt, nParam);
        }
    } //IOneRayPlugAcMeshTools

}
