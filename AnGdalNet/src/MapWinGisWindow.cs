/*
 * A WPF window that displays one TIFF file in a MapWinGIS map control. The constructor opens the
 * file, clears any existing layers and adds the image as the only layer; the image is closed when
 * the window closes.
 */
using ImagingShop.Stitching;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;

namespace AnGdalNet
{
    /// <summary>
    /// Interaction logic for MapWinGisWindow.xaml
    /// </summary>
    public partial class MapWinGisWindow : Window
    {
        public string m_csTiffFile;
        MapWinGIS.Image m_cImage;
        public MapWinGisWindow(string csFile)
        {
            InitializeComponent();

            m_csTiffFile = csFile;

            MapWinGIS.ImageType fileType = MapWinGIS.ImageType.TIFF_FILE; ;

            m_cImage = new MapWinGIS.Image();
            // If the file cannot be opened, the map is left as it is.
            if (m_cImage.Open(m_csTiffFile, fileType, false, null))
            {
                if (m_cMapWinGis.NumLayers > 0)
                    m_cMapWinGis.Clear();

                m_cMapWinGis.AddLayer(m_cImage, true);
            }

            this.Closing += Window_Closing;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_cImage.Close();
        }
    }
}
