using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Norrimex
{
    /// <summary>
    /// Export of the GPS points in WGS84 (AnExportWgs84Dlg): one line per point, the columns
    /// chosen in the dialog (Name, Comment, Lat, Long, LatSess, LongSess, Alt, HAnt, NGauss,
    /// EGauss, NUTM, EUTM, XCart, YCart, ZCart, Other) joined by the separator; in the
    /// sexagesimal columns the degree sign is replaced by csSostGradi.
    /// </summary>
    public class AnExportWgs84
    {
        public string Separator { get; private set; }
        public string SostGradi { get; private set; }
        public int FusoGB { get; private set; }
        public int FusoUTM { get; private set; }
        public List<string> Columns { get; private set; }

        public AnExportWgs84(string csSeparator, string csSostGradi, int nFusoGB, int nFusoUTM, List<string> cColumns)
        {
            Separator = csSeparator;
            SostGradi = csSostGradi;
            FusoGB = nFusoGB;
            FusoUTM = nFusoUTM;
            Columns = new List<string>(cColumns);
        }

        string Value(string csColumn, AnGlobalStationGPS cPoint)
        {
            double dX, dY, dZ;
            switch (csColumn)
            {
                case "Name": return cPoint.Name;
                case "Comment": return cPoint.Commento;
                case "Lat": return Num(cPoint.Latitudine);
                case "Long": return Num(cPoint.Longitudine);
                case "LatSess": return cPoint.LatSess.Replace("°", SostGradi);
                case "LongSess": return cPoint.LongSess.Replace("°", SostGradi);
                case "Alt": return Num(cPoint.Altitudine);
                case "HAnt": return Num(cPoint.HAntenna);
                case "NGauss":
                case "EGauss":
                    AnConvertCoord.ConvertWGS84ToGaussBoaga(cPoint.Longitudine, cPoint.Latitudine, FusoGB, out dX, out dY);
                    return Num(csColumn == "NGauss" ? dY : dX);
                case "NUTM":
                case "EUTM":
                    AnConvertCoord.ConvertWGS84ToUTM(cPoint.Longitudine, cPoint.Latitudine, FusoUTM, out dX, out dY);
                    return Num(csColumn == "NUTM" ? dY : dX);
                case "XCart":
                case "YCart":
                case "ZCart":
                    AnConvertCoord.ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(cPoint.Longitudine), AnConvertCoord.GetRadianti(cPoint.Latitudine), cPoint.Altitudine, out dX, out dY, out dZ);
                    return Num(csColumn == "XCart" ? dX : csColumn == "YCart" ? dY : dZ);
                default: return "";
            }
        }

        static string Num(double dVal)
        {
            return dVal.ToString("0.000######", CultureInfo.InvariantCulture);
        }

        public List<string> GetLines(IEnumerable<AnGlobalStationGPS> cPoints)
        {
            List<string> cLines = new List<string>();
            foreach (AnGlobalStationGPS cPoint in cPoints)
            {
                List<string> cValues = new List<string>();
                foreach (string csColumn in Columns)
                    cValues.Add(Value(csColumn, cPoint));
                cLines.Add(string.Join(Separator, cValues));
            }
            return cLines;
        }

        /// <summary>Writes every GPS station of the book and its points to the file.</summary>
        public void Export(string csFilePath)
        {
            List<AnGlobalStationGPS> cStations;
            Program.EngineMng.GetStationsGpsList(out cStations, UIntPtr.Zero);
            List<AnGlobalStationGPS> cPoints = new List<AnGlobalStationGPS>();
            foreach (AnGlobalStationGPS cStation in cStations)
            {
                cPoints.Add(cStation);
                cPoints.AddRange(cStation.PointsList);
            }
            File.WriteAllLines(csFilePath, GetLines(cPoints));
        }
    }
}
