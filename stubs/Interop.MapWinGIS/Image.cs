// Stand-in for MapWinGIS.Image (MapWinGIS ActiveX, not served): a plain image handle that opens a
// raster file and keeps its name; no rendering.
using System.IO;

namespace MapWinGIS
{
    public enum ImageType
    {
        BITMAP_FILE = 0,
        GIF_FILE = 1,
        USE_FILE_EXTENSION = 2,
        TIFF_FILE = 3
    }

    public class Image
    {
        private FileStream m_cStream;

        public string Filename { get; private set; }

        /// <summary>Opens the file for reading; false when it cannot be opened.</summary>
        public bool Open(string ImageFileName, ImageType FileType, bool InRam, object cBack)
        {
            try
            {
                m_cStream = File.OpenRead(ImageFileName);
                Filename = ImageFileName;
                return true;
            }
            catch (IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }

        public bool Close()
        {
            if (m_cStream == null) return false;
            m_cStream.Dispose();
            m_cStream = null;
            return true;
        }
    }
}
