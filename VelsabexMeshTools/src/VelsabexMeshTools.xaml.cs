/*
 * Main window that sets up the shared context, builds the center, left and right panes, loads
 * plugins and fills the operation list that chooses which pane is shown. The constructor makes the
 * static Context the singleton and hooks the close callback. It then points native DLL lookup at
 * the Platforms subfolder, builds the UI and starts the interface. Selecting an operation marks it
 * current and asks the context to show its pane on its side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using OneRayControl;
using OneGeomLib;
using OneRayPlug;
using ObroZo.VelsabexMeshTools;
using Microsoft.Win32;

namespace ObroZo.VelsabexMeshTools
{
    /// <summary>
    /// Interaction logic for VelsabexMeshTools.xaml
    /// </summary>
    public partial class VelsabexMeshTools : System.Windows.Window
    {
        private OneRay m_cOneRayPane;

        private string m_csOpenPanel;
        /// <summary>
        /// OneInitInterface passes this value to ShowPane as the command of the pane placed in the
        /// center.
        /// </summary>
        public string OpenPanel
        {
            get { return m_csOpenPanel; }
            set { m_csOpenPanel = value; }
        }


        /// <summary>
        /// Takes the executing assembly's CodeBase URI and unescapes its path, so %20 becomes a
        /// space. It then drops the file name to leave the folder that holds the executable.
        /// </summary>
        public string AssemblyDirectory()
        {
            string executablePah = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;

            UriBuilder uri = new UriBuilder(executablePah);
            string path = Uri.UnescapeDataString(uri.Path);
            path = System.IO.Path.GetDirectoryName(path);
            return path;
        }

        public VelsabexMeshTools()
        {

            // Context must be the singleton before anything reads OneRayContext.mInstance. The
            // close handler lets the context close this window through DoClose.
            OneRayContext.mInstance = Context;

            OneRayContext ctx = OneRayContext.mInstance;
            ctx.mClose = new OneRayContext.OwnerCloseEventHandler(this.DoClose);

            string path = AssemblyDirectory();

            // The Platforms subfolder of the executable folder is set as the DLL search directory
            // before the renderer and plugins are created below.
            OneRayContext.SetDllDirectory(path + "\\Platforms");
            Context.SetLoadPlugsCallBack();

            InitializeComponent();
            // The list is created before OneInitInterface, which fills it with the stock
            // operations and those of the loaded plugins.
            m_cOperationList = new List<OneRayCommander>();
            OneInitInterface(path);
        }

        ////////////////// Classe acceduta come Singleton
        public static OneRayContext Context = new OneRayContext();


        /// <summary>
        /// The steps run in this order: center map, then the renderer that replaces it, and side
        /// panes are registered on the context, then plugins load from the executable folder and
        /// their operations and the stock ones fill the operation list, then the OpenPanel pane is
        /// shown in the center.
        /// </summary>
        private void OneInitInterface(string csPathAssembly)
        {
            SetupContext();
            // Plugins starts as an empty dictionary each time the interface is initialised.
            Context.Plugins = new Dictionary<string, IOneRayPlugin>();

            OneStatus xStat = Context.LoadAllPlugin(csPathAssembly, "");
            // A failed plugin load only shows a message, and start-up goes on with whatever
            // operations the context holds.
            if (xStat != OneStatus.SUCCESS)
            {
                MessageBox.Show("Error loading Plugins from " + csPathAssembly);
            }
            // Plugin operations come first in the list, and the stock ones are appended after
            // them.
            OperationList.AddRange(Context.Operations);
            LoadCommanderStock();

            xStat = Context.ShowPane(OpenPanel, OneRayContext.PluginSide.SIDE_CENTER);

        }



        private List<OneRayCommander> m_cOperationList;
            public List<OneRayCommander> OperationList
            {
                get { return m_cOperationList; }
                set { m_cOperationList = value; }
            }

        /// <summary>
        /// Creates and adds a new navigation commander.
        /// </summary>
        /// <param name="csCommand">command code</param>
        /// <param name="csLabel">label</param>
        public void AddOperation(string csCommand, string csLabel)
        {
            // Every operation added through this method gets the scene-tree icons, whatever its
            // command.
            OneRayCommander cMode = OneRayCommander.CreateOperation(
                csCommand, csLabel, "images/imgSceneTree.png", "images/imgSceneTreeGray.png");

            OperationList.Add(cMode);
            m_cOperList.ItemsSource = OperationList;
        }

        /// <summary>
        /// Appends six stock operations in display order and always returns SUCCESS. The Material
        /// entry passes an extra true flag. The Scene entry has an empty command, so selecting it
        /// calls ShowPane with an empty string.
        /// </summary>
        private OneStatus LoadCommanderStock()
        {
            OneRayCommander cMode;

            cMode = OneRayCommander.CreateOperation(
                "MAPGIS_TOOLS_MANAGE", "GIS Manage", "images/imgSceneTree.png", "images/imgSceneTreeGray.png");
            OperationList.Add(cMode);

            cMode = OneRayCommander.CreateOperation(
                "MAPGIS_TOOLS_CONTOUR", "Contour", "images/imgCube.png", "images/imgCubeGray.png");
            OperationList.Add(cMode);


            cMode = OneRayCommander.CreateOperation(
                "ONERAY_MAT_PANE", "Material", "images/imgMaterial.png", "images/imgMaterialGray.png", true);
            OperationList.Add(cMode);


            cMode = OneRayCommander.CreateOperation(
                string.Empty, "Scene", "images/imgScene.png", "images/imgSceneGray.png");
            OperationList.Add(cMode);


            cMode = OneRayCommander.CreateOperation(
                "ONERAY_RENDER_PANE", "Rendering", "images/imgRendering.png", "images/imgRenderingGray.png");
            OperationList.Add(cMode);


            cMode = OneRayCommander.CreateOperation(
                "ONERAY_TOOLS_PANE", "Tools", "images/imgTools.png", "images/imgToolsGrayed.png");
            OperationList.Add(cMode);


            m_cOperList.ItemsSource = OperationList;
            return OneStatus.SUCCESS;
        }



        /// <summary>
        /// Shared by the Exit menu and by the context's close callback registered in the
        /// constructor.
        /// </summary>
        private void DoClose()
        {
            Close();
        }


        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void MenuNew_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void MenuOpen_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new OpenFileDialog();
            // Project, native, STL and OBJ formats are listed, plus all files. The chosen file
            // goes to the renderer that CreateOneRay put on the context.
            dlg.Filter = "OneRayShot project (*.red)|*.red|File OneRay (*.one)|*.one|File STL (*.stl)|*.stl|File Obj (*.obj)|*.obj|Tutti i file (*.*)|*.*";
            if (dlg.ShowDialog() == true)
            {
                OneRayWrap oneRay = Context.OneRay;
                oneRay.LoadFile(dlg.FileName);
            }
        }
        private void MenuSaveAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void MenuExit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DoClose();
        }




        private void m_cOperationList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no selection there is nothing to show, so the method stops here.
            if (m_cOperList.SelectedItem == null) return;

            OneRayCommander cMode = (OneRayCommander)m_cOperList.SelectedItem;

            // Clearing every entry before setting the selected one leaves exactly one operation
            // current.
            foreach (OneRayCommander cEntry in m_cOperList.Items)
            {
                cEntry.IsCurrent = false;
            }
            cMode.IsCurrent = true;

            // The pane comes from the entry's command and side, so the Scene entry passes an empty
            // command.
            Context.ShowPane(cMode.CMD, cMode.Side);
            // Refresh regenerates the item views so the changed IsCurrent flags are displayed.
            m_cOperList.Items.Refresh();
        }

        void CreateOneRay()
        {
            m_cOneRayPane = new OneRay();

            m_cPnlCenter.Content = m_cOneRayPane;
            Context.m_cCenterPane = m_cPnlCenter;
            // The menu hidden in map mode comes back with the renderer (File > Open loads into it).
            m_cMenu.Visibility = System.Windows.Visibility.Visible;
        }



        void CreateMapGis()
        {
            // The map is a Windows Forms control, so it is wrapped in a WindowsFormsHost to sit in
            // the WPF center pane. Its MapControl becomes the context document.
            MapWinControl.UserControl1 frmOpenMap = new MapWinControl.UserControl1();
            System.Windows.Forms.Integration.WindowsFormsHost DocumentFrame = new WindowsFormsHost();
            DocumentFrame.Child = frmOpenMap;

            m_cPnlCenter.Content = DocumentFrame;
            Context.m_cCenterPane = m_cPnlCenter;


            Context.Document = frmOpenMap.MapControl;
            m_cMenu.Visibility = System.Windows.Visibility.Hidden;
            // BrushConverter parses the ARGB hex string into the dock menu's background brush.
            m_cDockMenu.Background = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFAFAFA");
        }


        void SetupContext()
        {
            CreateMapGis();
            // The renderer replaces the map in the center pane and sets Context.OneRay, which the
            // plugins read when their panes are built and File > Open loads into.
            CreateOneRay();
            // The left and right panes are registered here, before OneInitInterface loads the
            // plugins.
            Context.m_cLeftPane = m_cPnlLeft;
            Context.m_cRightPane = m_cPnlRight;
        }

    }
}
