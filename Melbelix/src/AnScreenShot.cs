/*
 * Captures part of the screen into a BMP file. The bitmap takes the selection's size, and
 * CopyFromScreen copies that many pixels from SourcePoint on screen to DestinationPoint in the
 * bitmap.
 */
using Autodesk.AutoCAD.Geometry;
using System.Drawing;
using System.Drawing.Imaging;

namespace Melbelix
{
    class AnScreenShot
    {
        public static void CaptureImage(Point SourcePoint, Point DestinationPoint, Rectangle SelectionRectangle, string FilePath)
        {
            using (Bitmap bitmap = new Bitmap(SelectionRectangle.Width, SelectionRectangle.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(SourcePoint, DestinationPoint, SelectionRectangle.Size);
                }
                bitmap.Save(FilePath, ImageFormat.Bmp);
            }
        }
    }
}
