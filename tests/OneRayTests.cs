/*
 * Exercises the OneRay control and the wrappers it exposes: building a scene in a form, saving it
 * and reading it back; the group and light tree; failures returned as status codes or nulls; and
 * the modelling calls on curves, solids and meshes. xUnit makes a new instance for each test, so
 * the constructor and Dispose run around every test. Each test gets its own temporary folder and a
 * wrapper that is initialised and then cleared. Files that tests write or load go into that
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OneGeomLib;
using OneRayControl;
using Xunit;

namespace Tests
{
    // The OneRay control and its wrappers over the renderer stand-in (stubs/native/OneRay).
    // The renderer keeps one scene per process, so every test clears it first.
    public class OneRayTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives a hyphen-free suffix, so each test instance gets a folder
        /// of its own and never reads another test's files.
        /// </summary>
        readonly string m_csDir = Path.Combine(Path.GetTempPath(), "oneray-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Tests that do not need the form use this wrapper; the control test takes the control's
        /// own wrapper instead.
        /// </summary>
        readonly OneRayWrap m_cOneRay = new OneRayWrap();

        public OneRayTests()
        {
            Directory.CreateDirectory(m_csDir);
            // Init comes before ClearScene, so the wrapper is set up before the scene is emptied.
            m_cOneRay.Init(IntPtr.Zero, 400, 400, 7643236);
            m_cOneRay.ClearScene();
        }

        public void Dispose()
        {
            // The recursive flag deletes the files the test wrote; a plain Delete throws on a
            // folder that is not empty.
            Directory.Delete(m_csDir, true);
        }

        /// <summary>
        /// Writes the text into the test folder and returns the full path, which the loaders take.
        /// </summary>
        string WriteFile(string csName, string csText)
        {
            string csPath = Path.Combine(m_csDir, csName);
            File.WriteAllText(csPath, csText);
            return csPath;
        }

        /// <summary>
        /// Asks the root to list its children and then returns the root's Items, holding the
        /// top-level nodes only.
        /// </summary>
        static List<OneRayObject> Walk(OneRayWrap cOneRay)
        {
            OneRayObject cRoot = cOneRay.GetRoot();
            cRoot.Children();
            return cRoot.Items;
        }

        // Job 1: the control in a form, as the shell's OneRay pane and the plug-in use it.
        [Fact]
        public void ControlLoadsBuildsSavesAndReadsBackTheScene()
        {
            // One four-vertex face; after reload the node is named "tri" after the file, and this
            // face adds two of the four exported faces counted below.
            string csMesh = WriteFile("tri.obj", "v 0 0 0\nv 2 0 0\nv 2 3 0\nv 0 3 1\nf 1 2 3 4\n");
            // Tab-separated properties; the material is named "Red" after the file, its diffuse
            // 0.8 is read back, and its IOR 1.5 is overwritten with 1.7 below.
            string csMat = WriteFile("Red.mat", "Diffuse color\t0.8 0.1 0.1\nIOR\t1.5\n");
            using (Form cForm = new Form())
            {
                OneRayControl.OneRayControl cCtrl = new OneRayControl.OneRayControl();
                cForm.Controls.Add(cCtrl);
                // The saved image must come out 320 by 200, the size given here and to the
                // control.
                cCtrl.Create(320, 200, 7643236);
                cCtrl.Size = new Size(320, 200);
                OneRayWrap cOneRay = cCtrl.OneRayWrap;
                // The control's wrapper is cleared too, because the scene is shared with the
                // wrapper set up in the constructor.
                cOneRay.ClearScene();
                Assert.Equal(161010, cCtrl.GetVer());

                Assert.Equal(OneStatus.OK, cOneRay.LoadFile(csMesh));
                OneRayObject cNode = cOneRay.NodeCreate("MyMesh");
                // A 100 by 100 quad starting at (-50, -50) reaches (50, 50), the vertex looked for
                // in the export.
                Assert.Equal(OneStatus.OK, cNode.CreateQuad(100, 100, -50, -50, 0));
                OneRayLight cSun = OneRayLight.CreateSun();
                cSun.FallOff = 0.5;                      // a light made outside the wrapper reaches its state too
                Assert.Equal(0.5, cSun.FallOff);
                OneRayMaterial cMat = cOneRay.MatLoad(csMat);
                cMat.Ior = 1.7;
                cNode.Material = cMat;
                // The pixel at (10, 10) of the saved image is expected to be opaque pure red, so
                // the background fills that corner after the zoom.
                cOneRay.BackGroundColorSet(1, 1, 0, 0, 1);
                cCtrl.ZoomExt();

                string csScene = Path.Combine(m_csDir, "scene.one"), csImage = Path.Combine(m_csDir, "scene.bmp");
                // SaveFile reports eCodeSuccess where the other calls report OK, so each result is
                // checked against its own code.
                Assert.Equal(OneStatus.eCodeSuccess, cOneRay.SaveFile(csScene));
                Assert.Equal(OneStatus.OK, cOneRay.SaveImage(csImage));
                using (Bitmap cImage = new Bitmap(csImage))
                {
                    Assert.Equal(new Size(320, 200), cImage.Size);
                    Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), cImage.GetPixel(10, 10).ToArgb());
                }

                // Emptying the scene first shows that everything checked next comes from the saved
                // file.
                cOneRay.ClearScene();
                Assert.Empty(Walk(cOneRay));
                Assert.Equal(OneStatus.OK, cOneRay.LoadFile(csScene));
                List<OneRayObject> cItems = Walk(cOneRay);
                // Expected order: the loaded mesh, the created node, then the sun.
                Assert.Equal(new[] { "tri", "MyMesh", "Sun" }, cItems.Select(c => c.Name).ToArray());
                Assert.Equal(new[] { OneRayType.Mesh, OneRayType.Mesh, OneRayType.Light }, cItems.Select(c => c.IsType).ToArray());
                Assert.Equal("Red", cItems[1].Material.Name);
                Assert.Equal(1.7, cItems[1].Material.Ior);
                double dDiffuse;
                Assert.Equal(OneStatus.OK, cItems[1].Material.GetProp(OneRayMaterial.DiffuseColor, out dDiffuse));
                Assert.Equal(0.8, dDiffuse);
                List<OneRayMesh> cMeshes = null;
                // The list goes in null and comes back holding the two mesh nodes.
                cOneRay.Meshes(ref cMeshes);
                Assert.Equal(2, cMeshes.Count);
                List<OneRayLight> cSuns;
                cOneRay.LightsByType(out cSuns, OneRayLightType.Sun);
                Assert.Equal("Sun", cSuns.Single().Name);

                // the reloaded quad is the one created: its export holds 4 corners and 2 triangles
                string csObj = Path.Combine(m_csDir, "out.obj");
                Assert.Equal(OneStatus.OK, cOneRay.ExportObj(csObj));
                string[] cLines = File.ReadAllLines(csObj);
                Assert.Contains("v 50 50 0", cLines);
                // Two triangles from the quad plus two from the four-vertex face of tri.obj.
                Assert.Equal(2 + 2, cLines.Count(l => l.StartsWith("f ")));
            }
        }

        // Groups, lights and the tree walk the control's callers rely on.
        [Fact]
        public void GroupsAndLightsFormTheTree()
        {
            OneRayObject cGroup = m_cOneRay.CreateGroup("Block");
            // A node with a null parent is not created; null comes back.
            Assert.Same(null, m_cOneRay.NodeCreate(null, "orphan"));
            OneRayObject cChild = m_cOneRay.NodeCreate(cGroup, "Part");
            Assert.Equal(OneStatus.OK, cChild.CreateQuad(1, 1, 0, 0, 0));
            Assert.Equal(cGroup.OneHandle, m_cOneRay.CreateGroup("Block").OneHandle);   // found, not made twice

            OneRayLight cLamp = m_cOneRay.CreateLight("Lamp");
            // Lights lists only lights that have been added to the scene.
            m_cOneRay.Lights(out List<OneRayLight> cNone);
            Assert.Empty(cNone);   // made, not yet in the scene
            Assert.Equal(OneStatus.OK, m_cOneRay.AddNode(cLamp));
            cLamp.Visible = false;
            cLamp.Activate = true;
            cLamp.FallOff = 2.5;
            Assert.False(cLamp.Visible);
            Assert.True(cLamp.Activate);
            Assert.Equal(2.5, cLamp.FallOff);
            Assert.Equal(OneRayLightType.Point, cLamp.LightType);
            // CreateSky changes the lamp's type, so a search by the Sky type finds it.
            Assert.Equal(OneStatus.OK, cLamp.CreateSky());
            m_cOneRay.LightsByType(out List<OneRayLight> cSky, OneRayLightType.Sky);
            Assert.Equal("Lamp", cSky.Single().Name);

            OneRayObject cRoot = m_cOneRay.GetRoot();
            // This fills nested levels too: the group's own Items are read without another call.
            cRoot.ChildrenAsModel();
            Assert.Equal(new[] { "Block", "Lamp" }, cRoot.Items.Select(c => c.Name).ToArray());
            Assert.Equal(OneRayType.UserGroup, cRoot.Items[0].ModelType);
            Assert.Equal("Part", cRoot.Items[0].Items.Single().Name);
            // Wrapping the group as a mesh reports its one child, "Part".
            Assert.Equal(1, new OneRayMesh(cGroup).Children);

            cLamp.MoveToParent(cGroup);
            Assert.Equal(OneStatus.OK, cChild.OneDelete());
            // After the lamp moves into Block and Part is deleted, the root holds only Block, and
            // Block holds only Lamp.
            Assert.Equal(new[] { "Lamp" }, Walk(m_cOneRay).Single().Items.Select(c => c.Name).ToArray());
        }

        // Error paths the callers test: status codes and null wrappers.
        [Fact]
        public void FailuresComeBackAsStatusOrNull()
        {
            Assert.Equal(OneStatus.FileNotFound, m_cOneRay.LoadFile(Path.Combine(m_csDir, "none.obj")));
            Assert.Equal(OneStatus.eCodeParameterIsNULL, m_cOneRay.LoadLasFile(""));
            // The folder "no" does not exist, so the save fails.
            Assert.Equal(OneStatus.eCodeFailure, m_cOneRay.SaveFile(Path.Combine(m_csDir, "no", "dir.one")));
            Assert.Null(m_cOneRay.MatClone("no such material"));
            Assert.Equal(OneStatus.eCodeParameterIsNULL, m_cOneRay.AddNode(null));
        }

        // Job 2: modelling calls of the kernel wrappers, as far as the stand-in keeps them.
        [Fact]
        public void ModellingCallsKeepTheirGeometry()
        {
            List<OnePoint3D> cPts = new List<OnePoint3D> { new OnePoint3D(0, 0, 0), new OnePoint3D(4, 0, 0), new OnePoint3D(4, 2, 0), new OnePoint3D(0, 2, 0) };
            AnNurbsCurve cCurve = AnNurbsCurve.Interpolate(cPts);
            Assert.False(cCurve.IsClosed());
            AnNurbsCurve cClosed = cCurve.CreateClose();
            Assert.True(cClosed.IsClosed());
            // Width 4 plus height 2, each counted twice: a perimeter of 12.
            Assert.Equal(12.0, cClosed.Extend.Width * 2 + cClosed.Extend.Height * 2);
            OnePoint3D cMid = cClosed.Param(0.5);   // half of 12 along 4 + 2: the corner (4,2)
            Assert.Equal(4.0, cMid.x, 9);
            Assert.Equal(2.0, cMid.y, 9);

            // Min z is expected at 1 and Elev at 3 for the swept wall.
            AnBrep cWall = cClosed.Sweep(1, 3);
            IwExtent3d cExt = cWall.PolyBrep.Extend;
            Assert.Equal(1.0, cExt.Min.z);
            Assert.Equal(3.0, cExt.Elev);
            Assert.Equal(OneStatus.OK, cWall.Traslate(new OnePoint3D(10, 0, 0)));
            // The wall's max x is 4; moving it by 10 gives 14.
            Assert.Equal(14.0, cWall.PolyBrep.Extend.Max.x);
            List<OneRayObject> cAdded = new List<OneRayObject>();
            // Add returns 1, and "Wall" becomes the scene's only top-level node.
            Assert.Equal(1, cWall.Add("Wall", cAdded));
            Assert.Equal("Wall", Walk(m_cOneRay).Single().Name);

            List<OneEntity> cEnts = new List<OneEntity> { new OneLine3D(new OnePoint3D(0, 0, 0), new OnePoint3D(1, 0, 0)), new OneLine3D(new OnePoint3D(1, 0, 0), new OnePoint3D(1, 1, 0)) };
            Assert.Equal(OneStatus.OK, AnNurbsCurve.CreateFromEnts(cEnts, out AnNurbsCurve cJoined));
            // The two lines are joined end to end, so the end parameter lands at (1, 1).
            Assert.Equal(1.0, cJoined.Param(1).y);
            Assert.Equal(OneStatus.InvalidInput, AnNurbsCurve.CreateFromEnts(new List<OneEntity>(), out cJoined));
            Assert.Null(AnNurbsCurve.Compose(new List<AnNurbsCurve>()));

            // Corners (1,2) and (4,7) give width 3 and height 5; the last two arguments give the
            // Elev of 2 checked after the STL round trip.
            AnPolyBrep cBlock = AnPolyBrep.FromPoint2D(new OnePoint3D(1, 2, 0), new OnePoint3D(4, 7, 0), 0, 2);
            Assert.Equal(3.0, cBlock.Extend.Width);
            Assert.Equal(5.0, cBlock.Extend.Height);
            string csStl = Path.Combine(m_csDir, "block.stl");
            Assert.Equal(OneStatus.OK, cBlock.StlWrite(csStl, IwFileType.IW_BINARY));
            OneVcgMesh cMesh = OneVcgMesh.Load(csStl);
            Assert.Equal(0, cMesh.SelectBorder());   // a closed block has no border edge
            Assert.Equal(2.0, cMesh.PolyBrep.Extend.Elev, 6);
            // A zero decimation, an empty file name and a missing file each fail: status codes for
            // the first two, null for the load.
            Assert.Equal(OneStatus.InputError, cMesh.Decimate(0));
            Assert.Equal(OneStatus.InputError, cMesh.Save("", OneRayFormat.fObj));
            Assert.Null(OneVcgMesh.Load(Path.Combine(m_csDir, "none.stl")));
        }
    }
}
