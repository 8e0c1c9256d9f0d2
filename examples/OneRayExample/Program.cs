using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OneGeomLib;
using OneRayControl;

// Example host for the OneRay control (a library; the mesh-tools shell that hosts it is WPF and
// does not run here). It does what the shell's OneRay pane and the mesh-tools plug-in do: creates
// the control in a form, loads a mesh file, adds a node with a quad, a sun light and a material,
// zooms to extents, saves the scene and an image, then reads the saved scene back.
// usage: OneRayExample mesh-file material-file output-folder
class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.WriteLine("usage: OneRayExample mesh-file material-file output-folder");
            return 1;
        }
        Directory.CreateDirectory(args[2]);
        Form cForm = new Form { Width = 420, Height = 440, Text = "OneRay" };
        OneRayControl.OneRayControl cCtrl = new OneRayControl.OneRayControl { Dock = DockStyle.Fill };
        cForm.Controls.Add(cCtrl);
        cForm.Show();

        cCtrl.Create(400, 400, 7643236);
        OneRayWrap cOneRay = cCtrl.OneRayWrap;
        cOneRay.SetRenderMode(RenderMode.RenderRealTime);
        Console.WriteLine("version: " + cCtrl.GetVer());

        Console.WriteLine("load " + args[0] + ": " + cOneRay.LoadFile(args[0]));
        OneRayObject cNode = cOneRay.NodeCreate("MyMesh");
        Console.WriteLine("quad: " + cNode.CreateQuad(100, 100, -50, -50, 0));
        OneRayLight cSun = OneRayLight.CreateSun();
        OneRayMaterial cMat = cOneRay.MatLoad(args[1]);
        if (cMat != null)
        {
            cNode.Material = cMat;
        }
        cCtrl.ZoomExt();

        string csScene = Path.Combine(args[2], "scene.one");
        string csImage = Path.Combine(args[2], "scene.bmp");
        Console.WriteLine("save scene: " + cOneRay.SaveFile(csScene));
        Console.WriteLine("save image: " + cOneRay.SaveImage(csImage));

        cOneRay.ClearScene();
        Console.WriteLine("reload: " + cOneRay.LoadFile(csScene));
        OneRayObject cRoot = cOneRay.GetRoot();
        cRoot.Children();
        foreach (OneRayObject cObj in cRoot.Items)
        {
            OneRayMaterial cM = cObj.Material;
            Console.WriteLine("node " + cObj.Name + " (" + cObj.IsType + ")" + (cM != null ? " material " + cM.Name : ""));
        }
        List<OneRayLight> cLights;
        cOneRay.Lights(out cLights);
        foreach (OneRayLight cLight in cLights)
        {
            Console.WriteLine("light " + cLight.Name + " " + cLight.LightType);
        }
        cForm.Close();
        return 0;
    }
}
