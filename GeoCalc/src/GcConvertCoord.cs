/*
 * Converts angles between degree-minute-second text, decimal degrees and radians, and converts
 * positions between WGS84 geodetic coordinates, Earth-centred Cartesian coordinates, UTM,
 * Gauss-Boaga and a local frame the methods call Cassini. The ellipsoid formulas run here in
 * closed form with angles in radians. UTM and Gauss-Boaga projection is handed to
 * GlobalMapperDLL.GM_ProjectPoint in degrees and metres. The Cassini methods chain the others
 * through ConvertWGS84ToCartesiane, a GcEuleroTrasf built on the origin, and Geo2Car. The class
 * has no fields, so no state carries between calls.
 */
using System;
using System.Windows.Forms;
using GlobalMapperDLLWrapper;

namespace GeoCalc
{
    public class GcConvertCoord
    {
        public GcConvertCoord()
        {
        }

        /// <summary>
        /// Accepts forms like 45°30'15" or "45 30 15". When there is no degree sign, the first two
        /// spaces become ° and '. N, E, S and W are stripped; S, W or a minus sign makes the
        /// result negative. Returns 0 when there is no degree sign.
        /// </summary>
        public static double DmsToDeg(string csAngle)
        {
            bool bNegativo = csAngle.Contains("-") || csAngle.Contains("S") || csAngle.Contains("W");
            csAngle = csAngle.Replace("N", "");
            csAngle = csAngle.Replace("E", "");
            csAngle = csAngle.Replace("S", "");
            csAngle = csAngle.Replace("W", "");
            csAngle = csAngle.TrimStart();
            csAngle = csAngle.TrimEnd();
            int nSpaceIndex = -1;
            // Example: "45 30 15" becomes "45°30 15" and then "45°30'15", which parses to 45 +
            // 30/60 + 15/3600 = 45.5041667. Text that already has a degree sign keeps its spaces.
            if (!csAngle.Contains("°") && csAngle.Contains(" "))
            {
                nSpaceIndex = csAngle.IndexOfAny(new char[] { ' ' });
                if (nSpaceIndex > 0)
                {
                    csAngle = csAngle.Substring(0, nSpaceIndex) + "°" + csAngle.Substring(nSpaceIndex + 1);
                }
                nSpaceIndex = csAngle.IndexOfAny(new char[] { ' ' });
                if (nSpaceIndex > 0)
                {
                    csAngle = csAngle.Substring(0, nSpaceIndex) + "'" + csAngle.Substring(nSpaceIndex + 1);
                }

            }
            string[] sGr = csAngle.Split(new char[] { '°' });
            if (sGr.Length <= 1)
            {
                return 0;
            }
            string sGradi = string.Empty;
            sGradi = sGr[0];

            // With "45°30" there is one piece, so minutes are "30" and seconds are empty.
            string[] sPr = sGr[1].Split(new char[] { '\'' });

            string sPrimi = string.Empty;
            if (sPr.Length > 0)
            {
                sPrimi = sPr[0];
            }
            // Seconds are empty when there is no minute mark after the degrees.
            string sSecondi = sPr.Length > 1 ? sPr[1].Replace("\"", "") : string.Empty;

            double dGr = GcCommon.ConvertToDouble(sGradi);
            double dPr = GcCommon.ConvertToDouble(sPrimi);
            double dSec = GcCommon.ConvertToDouble(sSecondi);

            // Each part is taken as an absolute value and the sign is applied once, so "-45°30'"
            // gives -45.5 rather than -44.5.
            double dAngolo = Math.Abs(dGr) + Math.Abs(dPr) / 60 + Math.Abs(dSec) / 3600;
            if (bNegativo)
            {
                dAngolo = -dAngolo;
            }
            return dAngolo;

        }

        /// <summary>
        /// Truncates toward zero. For example, 45.5041667 gives 45°, then 30.25 minutes truncated
        /// to 30, then 0.25 × 60 = 15 seconds, printed as 45°30'15.00". With negative input every
        /// part keeps the minus sign. The N formats follow the current culture.
        /// </summary>
        public static string DegToDms(double dAngle)
        {
            double dd = dAngle;
            double dGradi = (int)dd;
            double dMin = (dd - dGradi) * 60;
            double dPrimi = (int)dMin;
            double dSec = (dMin - dPrimi) * 60;

            string sRet = dGradi.ToString("N0") + "°" + dPrimi.ToString("N0") + "'" + dSec.ToString("N2") + "\"";
            return sRet;
        }

        /// <summary>
        /// Each of the degree, minute and second fields must pass GcCommon.IsNumeric. Fields absent
        /// from the text are checked as empty strings, so whether "45" is accepted rests on that
        /// check. Unlike DmsToDeg, it does not strip N, E, S or W or turn spaces into marks.
        /// </summary>
        public static bool IsDeg(string csAngle)
        {
            if (string.IsNullOrEmpty(csAngle))
            {
                return false;
            }

            string sGradi = string.Empty;
            string sPrimi = string.Empty;
            string sSecondi = string.Empty;

            string[] sGr = csAngle.Split(new char[] { '°' });
            if (sGr.Length > 0)
            {
                sGradi = sGr[0];
            }

            if (sGr.Length > 1)
            {
                string[] sPr = sGr[1].Split(new char[] { '\'' });

                if (sPr.Length > 0)
                {
                    sPrimi = sPr[0];
                }

                if (sPr.Length > 1)
                {
                    string[] sSec = sPr[1].Split(new char[] { '"' });

                    if (sSec.Length > 0)
                    {
                        sSecondi = sSec[0];
                    }

                }


            }

            if (!GcCommon.IsNumeric(sGradi))
            {
                return false;
            }
            if (!GcCommon.IsNumeric(sPrimi))
            {
                return false;
            }
            if (!GcCommon.IsNumeric(sSecondi))
            {
                return false;
            }

            return true;
        }

        public static double GetGradi(double dRad)
        {
            double dGr = (dRad * 180) / Math.PI;
            return dGr;
        }

        /// <summary>
        /// Example: 180 gives π. The Cartesian conversions below expect radians.
        /// </summary>
        public static double GetRadianti(double dGradi)
        {
            double dRet = (dGradi * Math.PI) / 180;
            return dRet;
        }

        /// <summary>
        /// Closed-form ECEF to geodetic conversion on the WGS84 ellipsoid; it returns radians and
        /// metres. Longitude comes from Atan2(dY, dX) over the full circle; p = 0 on
        /// the polar axis divides by zero.
        /// </summary>
        public static void ConvertCartesianeToWGS84(double dX, double dY, double dZ, out double dLong, out double dLat, out double dAlt)
        {
            double a = 6378137.0;  //Semi Major Axis (the equatorial radius)
            double b = 6356752.314; //Semi Minor Axis (the polar radius)
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2); //square of eccentricity, keep this squared, dividing by zero is bad
            double p = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2)); //distance from the Z axis

            // This is the second eccentricity squared, (a² − b²)/b². With theta it corrects the
            // latitude in one step, with no iteration.
            double E2 = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(b, 2);
            double theta = Math.Atan((dZ * a) / (p * b));
            double lat = Math.Atan((dZ + E2 * b * Math.Pow(Math.Sin(theta), 3)) / (p - e * a * Math.Pow(Math.Cos(theta), 3)));
            dLat = lat;
            double lon = Math.Atan2(dY, dX);
            dLong = lon;

            double N = a / Math.Sqrt(1 - e * Math.Pow(Math.Sin(dLat), 2)); //N is the radius of curvature of the ellipsoid, at Lat
            // Example: (a, 0, 0) gives p = a, theta = 0, lat = 0, N = a and altitude 0.
            dAlt = p / Math.Cos(lat) - N;
        }

        /// <summary>
        /// The arguments are longitude then latitude, in radians, with altitude in metres. Example:
        /// (0, 0, 0) gives (6378137, 0, 0). At latitude π/2, N = a²/b and Z = N(1 − e) = b, the
        /// polar radius.
        /// </summary>
        public static void ConvertWGS84ToCartesiane(double dLong, double dLat, double dAlt, out double dX, out double dY, out double dZ)
        {
            double a = 6378137.0;  //Semi Major Axis (the equatorial radius) 
            double b = 6356752.314;
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2);
            double N = a / Math.Sqrt(1 - e * Math.Pow(Math.Sin(dLat), 2)); //N is the radius of curvature of the ellipsoid, at Lat 

            dX = (N + dAlt) * Math.Cos(dLat) * Math.Cos(dLong);
            dY = (N + dAlt) * Math.Cos(dLat) * Math.Sin(dLong);
            dZ = (N * (1 - e) + dAlt) * Math.Sin(dLat);
        }

        /// <summary>
        /// Uses the same latitude and longitude formulas as ConvertCartesianeToWGS84, without
        /// altitude, and writes radians into the ref arguments. Its polar radius carries one more
        /// digit than the other two methods.
        /// </summary>
        public static void Geo2Car(double dX, double dY, double dZ, ref double dLat, ref double dLong)
        {
            // When dX is zero it returns at once and leaves dLat and dLong as the caller set them.
            if (dX == 0)
            {
                return;
            }

            double a = 6378137.0;  //Semi Major Axis (the equatorial radius) 
            double b = 6356752.3142; //Semi Minor Axis (the polar radius) 
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2); //square of eccentricity, keep this squared, dividing by zero is bad
            double p = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2)); //distance from the Z axis 

            double E2 = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(b, 2);
            double theta = Math.Atan((dZ * a) / (p * b));
            double lat = Math.Atan((dZ + E2 * b * Math.Pow(Math.Sin(theta), 3)) / (p - e * a * Math.Pow(Math.Cos(theta), 3)));
            dLat = lat;
            double lon = Math.Atan2(dY, dX);
            dLong = lon;
        }

        /// <summary>
        /// Parses D°M'S" into radians in dAng. Both the degree sign and the minute mark are
        /// required, and the seconds are the text before the second mark, or all the rest if there
        /// is none. Example: 45°30'15" gives 45.5041667° × π/180 ≈ 0.7942. Parsing uses the current
        /// culture, and N, E, S and W are not handled.
        /// </summary>
        public static bool Car2Geo(string csAngle, ref double dAng)
        {

            string[] sGr = csAngle.Split(new char[] { '°' });

            string sGradi = string.Empty;
            if (sGr.Length > 1)
            {
                sGradi = sGr[0];
            }
            else
            {
                return false;
            }

            string[] sPr = sGr[1].Split(new char[] { '\'' });

            string sPrimi = string.Empty;
            if (sPr.Length > 1)
            {
                sPrimi = sPr[0];
            }
            else
            {
                return false;
            }

            string[] sSec = sPr[1].Split(new char[] { '"' });
            string sSecondi = string.Empty;
            if (sSec.Length > 0)
            {
                sSecondi = sSec[0];
            }
            else
            {
                return false;
            }

            double dGr, dPr;
            // dAng temporarily holds the parsed seconds. On a failure it keeps whatever TryParse
            // wrote, or its old value if an earlier field failed.
            if (!double.TryParse(sGradi, out dGr) || !double.TryParse(sPrimi, out dPr) || !double.TryParse(sSecondi, out dAng))
                return false;
            double dAngolo = dGr + dPr / 60 + dAng / 3600;

            dAngolo = dAngolo / 180 * Math.PI;

            dAng = dAngolo;
            return true;
        }

        /// <summary>
        /// Source is latitude/longitude WGS84 in degrees; target is UTM WGS84 in metres, with nFuso
        /// as its single zone attribute. The library's error code is returned unchanged.
        /// </summary>
        public static GlobalMapperDLL.GM_Error_t32 ConvertWGS84ToUTM(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {
            // The out values must be assigned before being passed by ref. They stay 0 unless the
            // library writes them.
            aXOut = 0;
            aYOut = 0;
            GM_Projection_t cProjFrom = new GM_Projection_t();
            cProjFrom.ProjSys = PROJSYS.Latitude_Longitude;
            cProjFrom.Datum = DATUM.WGS84;
            cProjFrom.Unit = UNIT.Degree;

            GM_Projection_t cProjTo = new GM_Projection_t();
            cProjTo.ProjSys = PROJSYS.Universal_Transverse_Mercator;
            cProjTo.Datum = DATUM.WGS84;
            cProjTo.Unit = UNIT.Meter;
            cProjTo.Attr1.mAttr = PROJATTR.ZONE;
            cProjTo.Attr1.mValue = Convert.ToDouble(nFuso);
            cProjTo.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, ref cProjFrom, ref cProjTo);

        }

        /// <summary>
        /// Builds the same pair of projections as ConvertWGS84ToUTM but passes cProjTo as the
        /// source, so the input is UTM metres and the output is degrees.
        /// </summary>
        public static GlobalMapperDLL.GM_Error_t32 ConvertUTMToWGS84(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {
            aXOut = 0;
            aYOut = 0;
            GM_Projection_t cProjFrom = new GM_Projection_t();
            cProjFrom.ProjSys = PROJSYS.Latitude_Longitude;
            cProjFrom.Datum = DATUM.WGS84;
            cProjFrom.Unit = UNIT.Degree;

            GM_Projection_t cProjTo = new GM_Projection_t();
            cProjTo.ProjSys = PROJSYS.Universal_Transverse_Mercator;
            cProjTo.Datum = DATUM.WGS84;
            cProjTo.Unit = UNIT.Meter;
            cProjTo.Attr1.mAttr = PROJATTR.ZONE;
            cProjTo.Attr1.mValue = Convert.ToDouble(nFuso);
            cProjTo.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, ref cProjTo, ref cProjFrom);

        }

        /// <summary>
        /// Targets the library's Gauss_Kreuger_Germany_zone_4 system on the ROMA_1940 datum, so the
        /// datum shift from WGS84 happens inside GM_ProjectPoint.
        /// </summary>
        public static GlobalMapperDLL.GM_Error_t32 ConvertWGS84ToGaussBoaga(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {
            aXOut = 0;
            aYOut = 0;
            GM_Projection_t cProjFrom = new GM_Projection_t();
            cProjFrom.ProjSys = PROJSYS.Latitude_Longitude;
            cProjFrom.Datum = DATUM.WGS84;
            cProjFrom.Unit = UNIT.Degree;

            GM_Projection_t cProjTo = new GM_Projection_t();
            cProjTo.ProjSys = PROJSYS.Gauss_Kreuger_Germany_zone_4;
            cProjTo.Datum = DATUM.ROMA_1940;
            cProjTo.Unit = UNIT.Meter;
            cProjTo.Attr1.mAttr = PROJATTR.ZONE;
            cProjTo.Attr1.mValue = Convert.ToDouble(nFuso);
            cProjTo.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, ref cProjFrom, ref cProjTo);
        }

        public static GlobalMapperDLL.GM_Error_t32 ConvertGaussBoagaToWGS84(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {
            aXOut = 0;
            aYOut = 0;
            GM_Projection_t cProjFrom = new GM_Projection_t();
            cProjFrom.ProjSys = PROJSYS.Latitude_Longitude;
            cProjFrom.Datum = DATUM.WGS84;
            cProjFrom.Unit = UNIT.Degree;

            GM_Projection_t cProjTo = new GM_Projection_t();
            cProjTo.ProjSys = PROJSYS.Gauss_Kreuger_Germany_zone_4;
            cProjTo.Datum = DATUM.ROMA_1940;
            cProjTo.Unit = UNIT.Meter;
            cProjTo.Attr1.mAttr = PROJATTR.ZONE;
            cProjTo.Attr1.mValue = Convert.ToDouble(nFuso);
            cProjTo.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, ref cProjTo, ref cProjFrom);
        }

        /// <summary>
        /// The origin, in degrees, is placed at height 0 in Cartesian coordinates. The local offset
        /// goes through TrasformPointInv of a GcEuleroTrasf built on that position and is added
        /// back to it. Geo2Car then gives radians, which are returned as degrees, with no altitude.
        /// </summary>
        public static void ConvertCassiniToWGS84(double dX1, double dY1, double dZ1, GcPunto cOrigine, out double dPuntoLat, out double dPuntoLong)
        {
            double dLongitudine2 = cOrigine.Longitudine;
            double dLatitudine2 = cOrigine.Latitudine;
            double dX2 = 0;
            double dY2 = 0;
            double dZ2 = 0;
            GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(dLongitudine2), GcConvertCoord.GetRadianti(dLatitudine2), 0, out dX2, out dY2, out dZ2) ;

            GcEuleroTrasf cEuleroTransf = new GcEuleroTrasf();
            cEuleroTransf.Init(dX2, dY2, dZ2);

            // These are zeroed here because Geo2Car can return without writing them.
            dPuntoLat = 0;
            dPuntoLong = 0;

            cEuleroTransf.TrasformPointInv(ref dX1, ref dY1, ref dZ1);

            GcConvertCoord.Geo2Car(dX2 + dX1, dY2 + dY1, dZ2 + dZ1, ref dPuntoLat, ref dPuntoLong);

            dPuntoLat = GcConvertCoord.GetGradi(dPuntoLat);
            dPuntoLong = GcConvertCoord.GetGradi(dPuntoLong);
            return;
        }

        /// <summary>
        /// The point is placed at height 0 and the origin position is subtracted. The offset goes
        /// through TrasformPoint, and only the first two components are kept. Latitude comes before
        /// longitude in the parameters.
        /// </summary>
        internal static void ConvertWGS84ToCassini(double dLatIn, double dLongIn, GcPunto cOrigine, out double dX, out double dY)
        {
            // Initialisation

            double dLongitudine2 = cOrigine.Longitudine;
            double dLatitudine2 = cOrigine.Latitudine;
            double dX2 = 0;
            double dY2 = 0;
            double dZ2 = 0;
            GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(dLongitudine2), GcConvertCoord.GetRadianti(dLatitudine2), 0, out dX2, out dY2, out dZ2);




            double dAltitudine = 0;
            double dCartX = 0;
            double dCartY = 0;
            double dCartZ = 0;
            GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(dLongIn), GcConvertCoord.GetRadianti(dLatIn), dAltitudine, out dCartX, out dCartY, out dCartZ);

            double dX1 = dCartX - dX2;
            double dY1 = dCartY - dY2;
            double dZ1 = dCartZ - dZ2;

            GcEuleroTrasf cEuleroTransf = new GcEuleroTrasf();
            cEuleroTransf.Init(dX2, dY2, dZ2);
            cEuleroTransf.TrasformPoint(ref dX1, ref dY1, ref dZ1);

            dX = dX1;
            dY = dY1;
        }
    }
}
