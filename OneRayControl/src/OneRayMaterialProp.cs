/*
 * Gives a material property a managed label through ColoredName, without binding it to any native
 * node.
 */
using OneGeomLib;
using System.Security;
using System.Windows.Forms;


namespace OneRayControl
{
    public class OneRayMaterialProp : OneRayObject
    {
        /////////////////////////////////////// C# WRAPPER ////////////////////////////////////
        public OneRayMaterialProp(string csName)
        {
            ColoredName = csName;
        }

    }
}
