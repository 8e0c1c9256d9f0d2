using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using DalneRex;
using EARTHLib;

namespace Norrimex
{
    /// <summary>
    /// WGS84 side of the field book: the GPS stations and points as KML/KMZ for Google Earth,
    /// points picked in Google Earth (the view's centre) brought into the drawing.
    /// </summary>
    public static class AnWgs84CoordMng
    {
        static string Num(double dVal)
        {
            return dVal.ToString("0.########", CultureInfo.InvariantCulture);
        }

        /// <summary>A KML document with a placemark for each GPS station and point of the book.</summary>
        public static string GetKmlLibretto()
        {
            List<AnGlobalStationGPS> cStations;
            Program.EngineMng.GetStationsGpsList(out cStations, UIntPtr.Zero);
            StringBuilder cKml = new StringBuilder();
            cKml.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            cKml.AppendLine("<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>");
            foreach (AnGlobalStationGPS cStation in cStations)
            {
                List<AnGlobalStationGPS> cPoints = new List<AnGlobalStationGPS>(cStation.PointsList);
                cPoints.Insert(0, cStation);
                foreach (AnGlobalStationGPS cPoint in cPoints)
                {
                    cKml.AppendFormat("<Placemark><name>{0}</name><description>{1}</description><Point><coordinates>{2},{3},{4}</coordinates></Point></Placemark>",
                        System.Security.SecurityElement.Escape(cPoint.Name), System.Security.SecurityElement.Escape(cPoint.Commento ?? ""),
                        Num(cPoint.Longitudine), Num(cPoint.Latitudine), Num(cPoint.Altitudine));
                    cKml.AppendLine();
                }
            }
            cKml.AppendLine("</Document></kml>");
            return cKml.ToString();
        }

        /// <summary>Opens the book in Google Earth (a KML file in the temporary folder).</summary>
        public static void ViewLibInGE()
        {
            string csFile = Path.Combine(Path.GetTempPath(), "Libretto.kml");
            File.WriteAllText(csFile, GetKmlLibretto(), Encoding.UTF8);
            AnUtility.ProcessStart(csFile, "", true);
        }

        /// <summary>Saves the book as a KMZ (the KML zipped as doc.kml).</summary>
        public static void EsportaFileKmz()
        {
            System.Windows.Forms.SaveFileDialog cFile = new System.Windows.Forms.SaveFileDialog();
            cFile.Filter = "Kmz files|*.kmz";
            if (cFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            WriteKmz(cFile.FileName, GetKmlLibretto());
        }

        public static void WriteKmz(string csFile, string csKml)
        {
            using (FileStream cStream = File.Create(csFile))
            using (ZipArchive cZip = new ZipArchive(cStream, ZipArchiveMode.Create))
            using (StreamWriter cWriter = new StreamWriter(cZip.CreateEntry("doc.kml").Open(), Encoding.UTF8))
            {
                cWriter.Write(csKml);
            }
        }

        /// <summary>Latitude, longitude (degrees) and height of the centre of the Google Earth view.</summary>
        public static bool CatchCoordFromGE(ref double dLatitude, ref double dLongitude, ref double dAltitude)
        {
            try
            {
                IApplicationGE cGE = new ApplicationGEClass();
                PointOnTerrainGE cPoint = cGE.GetPointOnTerrainFromScreenCoords(0.0, 0.0);
                dLatitude = cPoint.Latitude;
                dLongitude = cPoint.Longitude;
                dAltitude = cPoint.Altitude;
                return true;
            }
            catch (Exception ex)
            {
                Program.MessageBox(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The Google Earth point as a GPS station of the book, its geocentric coordinates
        /// computed from latitude, longitude and height, named after the book's next station.
        /// </summary>
        public static void ImportGoogleEarth()
        {
            double dLat = 0, dLon = 0, dAlt = 0;
            if (!CatchCoordFromGE(ref dLat, ref dLon, ref dAlt))
                return;
            double dX, dY, dZ;
            AnConvertCoord.ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(dLon), AnConvertCoord.GetRadianti(dLat), dAlt, out dX, out dY, out dZ);
            if (Program.EngineMng.m_hEngine == UIntPtr.Zero)
                Program.EngineMng.Create();
            Program.EngineMng.Survey.AddStationGps(Program.EngineMng.GetNextStationName(), 0.0, dX, dY, dZ, "Google Earth");
            Program.EngineMng.DrawLibretto(true, true, false);
        }

        /// <summary>Recomputes the book (GPS stations in WGS84) and redraws it.</summary>
        public static void TransformCoordWgs84Libretto()
        {
            Program.Database.AddUndoMark();
            Program.EngineMng.DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Inserts a georeferenced cadastral image (an image with its .tfw/.pgw/.jgw world file)
        /// on the raster layer.
        /// </summary>
        public static void ImportImageCatasto()
        {
            System.Windows.Forms.OpenFileDialog cFile = new System.Windows.Forms.OpenFileDialog();
            cFile.Filter = "Immagini|*.tif;*.png;*.jpg";
            if (cFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            double dScaleX, dScaleY, dX, dY;
            if (!ReadWorldFile(cFile.FileName, out dScaleX, out dScaleY, out dX, out dY))
            {
                Program.MessageBox("File di georeferenziazione (world file) non trovato.");
                return;
            }
            long nId;
            Program.PromptMng.InsertRasterImage(cFile.FileName, new AnPoint3d(dX, dY, 0.0), Properties.Settings.Default.LayerCATAutoallestitoRaster, dScaleX, Math.Abs(dScaleY), out nId, true);
            Program.PromptMng.ZoomExtents();
        }

        /// <summary>
        /// The world file beside the image (same name, extension of its first and last letters
        /// plus 'w'): pixel sizes and the top-left corner.
        /// </summary>
        public static bool ReadWorldFile(string csImage, out double dScaleX, out double dScaleY, out double dX, out double dY)
        {
            dScaleX = dScaleY = dX = dY = 0.0;
            string csExt = Path.GetExtension(csImage);
            string csWorld = Path.ChangeExtension(csImage, csExt.Length >= 3 ? "" + csExt[1] + csExt[csExt.Length - 1] + "w" : "wld");
            if (!File.Exists(csWorld))
                return false;
            string[] cLines = File.ReadAllLines(csWorld);
            if (cLines.Length < 6)
                return false;
            dScaleX = AnUtility.ConvertToDouble(cLines[0]);
            dScaleY = AnUtility.ConvertToDouble(cLines[3]);
            dX = AnUtility.ConvertToDouble(cLines[4]);
            dY = AnUtility.ConvertToDouble(cLines[5]);
            return true;
        }
    }
}
