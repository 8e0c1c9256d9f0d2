using System.Collections.Generic;

namespace OneRayPlug
{
    /// <summary>
    /// A plug-in of the mesh-tools shell. OneRayContext.LoadAllPlugin finds the classes that
    /// implement it in the assemblies of the shell's folder, then calls Create, GetUcPanes and
    /// GetOperationList; UpdateAllViews reaches every plug-in through OnUpdate.
    /// </summary>
    public interface IOneRayPlugin
    {
        OneRayContext.PluginSide OneRayPluginType();
        void Create(OneRayContext cContext);
        List<OneRayUC> GetUcPanes(OneRayContext cContext);
        List<OneRayCommander> GetOperationList(string csCmd);
        void OnUpdate(object sender, int nInt, int nParam);
    }
}
