/*
 * Provides a pane that lists the current document's models and turns a chosen model into
 * render-engine content. The constructor loads the models into the combo box. The m_cMeshSmooth
 * handler exports the selected model to an OBJ file, loads it, adds a sun and refreshes every
 * view. The other handlers add a sun followed by a regen, or add a quad node whenever the
 * selection changes.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using Analist_Proj;
using OneGeomLib;
using OneRayPlug;
using OneRayControl;

using Autodesk.AutoCAD.DatabaseServices;

namespace OneRayPlugAcMeshTools
{
    public partial class OneRayPlugAcMeshToolsUC : OneRayUC
    {
        private OneRayWrap m_cOneRay = null;
        private List<AnpModel> m_cModels = null;

        /// <summary>
        /// Static reference to the latest constructed pane; each new instance overwrites it.
        /// </summary>
        private static OneRayPlugAcMeshToolsUC m_cCurrInstance = null;
        public OneRayPlugAcMeshToolsUC(OneRayContext cContext)
        {
            InitializeComponent();
            m_cCurrInstance = this;
            this.Context = cContext;
            this.Name = "ONERAY_TOOLS_MESHTOOLS";
            m_cOneRay = this.Context.OneRay;

            // The loaded list becomes the combo box's items, which is why the click handler can
            // cast SelectedItem back to AnpModel.
            Analist_Proj.Program.AnpDocument.Database.LoadModelsFromDb(out m_cModels);
            m_cmbModels.ItemsSource = m_cModels;
        }

        private void m_cMeshSmooth_Click(object sender, RoutedEventArgs e)
        {
            // This check comes before the selection check, so an empty document gets its own
            // warning instead of the select-a-model prompt.
            if (m_cModels.Count == 0)
            {
                MessageBox.Show("Warning. There are not present models in current document");
                return;
            } // if

            AnpModel cModel = m_cmbModels.SelectedItem as AnpModel;
            if (cModel == null)
            {
                MessageBox.Show("Please, select a model");
                return;
            } // if
            // Exports to a fixed file in the temp folder and then loads from that same path, so each export
            // overwrites the last.
            string sObjPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MyMesh.obj");
            if (!AnpOnreRenderExportMng.ExportObjFile (sObjPath, cModel, string.Empty))
            {
                MessageBox.Show("Error exporting " + sObjPath);
                return;
            } // if
            m_cOneRay.LoadFile(sObjPath);
            OneRayLight.CreateSun();
            Context.UpdateAllViews(null, 0, 0);
        } // m_cMeshSmooth_Click

        private void m_btnCreateLights_Click(object sender, RoutedEventArgs e)
        {
            OneRayLight.CreateSun(); 
            // Here the engine is regenerated directly, whereas the export handler refreshes
            // through the context's views.
            m_cOneRay.Regen();
        }

        private void m_btnCreatePlane_Click(object sender, RoutedEventArgs e)
        {
        }

        private void m_cmbModels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cmbModels.SelectedItem == null)
            {
                return;
            }

            // Runs on every non-null selection and adds a node named MyMesh with a quad built from
            // fixed numbers, regardless of which model was chosen.
            OneRayObject c = m_cOneRay.NodeCreate("MyMesh");
            c.CreateQuad(100, 100, -50, -50, 0);
            Context.UpdateAllViews(null, 0, 0);
        }
    } // OneRayPlugAcMeshToolsUC
}
