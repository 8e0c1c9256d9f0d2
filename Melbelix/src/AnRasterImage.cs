/*
 * Holds what is needed to place a raster image in an AutoCAD drawing: file path, insertion X/Y,
 * angle, width, height, a name and the RasterImage entity, all as plain public values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;

namespace Melbelix
{
    public class AnRasterImage
    {
        private string m_csName;
        public double InsX;
        public double InsY;
        public double Angle;

        public string Path;
        public Double Width;
        public Double Height;

        public RasterImage Image;

        public String Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }
        public AnRasterImage()
        {

        }

        /// <summary>
        /// Sets only Path; the numbers stay 0, and Name and Image stay null until a caller assigns
        /// them.
        /// </summary>
        public AnRasterImage(string csPath)
        {
            Path = csPath;
        }
    }
}
