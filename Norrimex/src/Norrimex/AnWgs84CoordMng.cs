extern alias MelbelixLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using DalneRex;
using EARTHLib;
using AnKml = MelbelixLib::Melbelix.AnKml;

namespace Norrimex
{
    /// <summary>
    /// WGS84 side of the field book: the GPS stations and points as KML/KMZ for Google Earth
    /// (written by Melbelix's KML writers), points picked in Google Earth (the view's centre)
    /// brought into the drawing.
    /// </summary>
    public static class AnWgs84CoordMng
    {
        /// <summary>
        /// A KML document (Melbelix's writers) with a folder for each GPS station of the book:
        /// its placemark and its points.
        /// </summary>
        static string GetKmlLibretto()
        {
            List<AnGlobalStationGPS> cStations;
            Program.EngineMng.GetStationsGpsList(out cStations, UIntPtr.Zero);
            StringBuilder cKml = new StringBuilder(AnKml.WriteHeadKml());
            foreach (AnGlobalStationGPS cStation in cStations)
            {
                cKml.Append(AnKml.WriteKmlStationGPS(cStation.Name, cStation.Commento, cStation.Latitudine, cStation.Longitudine));
                foreach (AnGlobalStationGPS cPoint in cStation.PointsList)
                    cKml.Append(AnKml.WritekmlPoint(cPoint.Name, cPoint.Commento, cPoint.Latitudine, cPoint.Longitudine, 1));
                cKml.Append(AnKml.WriteKmlCloseStation());
            }
            cKml.Append(AnKml.WriteTailKml());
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

        static void WriteKmz(string csFile, string csKml)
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

        /// <summary>
        /// Places the book's GPS stations and points in Gauss-Boaga (the zone of the WGS84
        /// settings): their WGS84 positions projected and set as the engine's coordinates, then
        /// the book redrawn without reprocessing.
        /// </summary>
        public static void TransformCoordWgs84Libretto()
        {
            List<AnGlobalStationGPS> cStations;
            Program.EngineMng.GetStationsGpsList(out cStations, UIntPtr.Zero);
            if (cStations.Count == 0)
                return;
            Program.Database.AddUndoMark();
            foreach (AnGlobalStationGPS cStation in cStations)
            {
                List<AnGlobalStationGPS> cPoints = new List<AnGlobalStationGPS>(cStation.PointsList);
                cPoints.Insert(0, cStation);
                foreach (AnGlobalStationGPS cPoint in cPoints)
                {
                    double dEst, dNord;
                    AnConvertCoord.ConvertWGS84ToGaussBoaga(cPoint.Longitudine, cPoint.Latitudine, Properties.Settings.Default.Wgs84FusoGB, out dEst, out dNord);
                    Melbelix.CoordDicSet(Program.EngineMng.m_hEngine, Melbelix.PELVIDOR_STATION_GPS, cPoint.Name, dEst, dNord, cPoint.Altitudine, true);
                }
            }
            Program.EngineMng.DrawLibretto(false, true, false);
        }

        /// <summary>
        /// The cadastral map image (saved from the WMS with its world file) goes in as any
        /// georeferenced image.
        /// </summary>
        public static void ImportImageCatasto()
        {
            AnMenuController.ImportTifTfwFile();
        }
    }
}
