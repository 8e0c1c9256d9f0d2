/*
 * Converts angles and coordinates between degree-minute-second text, decimal degrees, radians,
 * Earth-centred cartesian XYZ on the WGS84 ellipsoid, map projections handled by the Global Mapper
 * library, and a local plane around an origin point. The trigonometric methods work in radians, so
 * callers convert with GetRadianti and GetGradi at the edges. The local-plane pair chains the
 * other pieces. The origin and the point go to cartesian XYZ through ConvertWGS84ToCartesiane, and
 * the offset between them is turned by an AnEuleroTrasf built at the origin. The way back turns
 * the offset the other way and reads latitude and longitude with Geo2Car.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using GlobalMapperDLLWrapper;

namespace Norrimex
{
    public class AnConvertCoord
    {
        /// <summary>
        /// Parses strings such as 45°30'15" into decimal degrees. "N", "E", "S" and "W" are stripped
        /// first; S, W or a minus sign makes the result negative.
        /// Example: 45°30'15" gives 45 + 30/60 + 15/3600 = 45.504166...
        /// </summary>
        public static double DmsToDeg(string csAngle)
        {
            // The sign is read before the hemisphere letters are stripped below: any '-', 'S' or
            // 'W' anywhere in the text makes the whole angle negative.
            bool bNegativo = csAngle.Contains("-") || csAngle.Contains("S") || csAngle.Contains("W");
            csAngle = csAngle.Replace("N", "");
            csAngle = csAngle.Replace("E", "");
            csAngle = csAngle.Replace("S", "");
            csAngle = csAngle.Replace("W", "");
            csAngle = csAngle.TrimStart();
            csAngle = csAngle.TrimEnd();
            // Text with no degree sign but with separators, such as "45 30 15", has its first
            // separator replaced by ° and its second by ', which gives "45°30'15" for the split
            // below. A separator at index 0 is left alone.
            if (!(csAngle.Contains("°")) && csAngle.Contains(" "))
            {
                int nIndexOf = csAngle.IndexOfAny(new char[6] { ' ', ' ', ' ', ' ', ' ', ' ' });
                if (nIndexOf > 0)
                {
                    csAngle = csAngle.Substring(0, nIndexOf) + "°" + csAngle.Substring(nIndexOf + 1);
                }
                nIndexOf = csAngle.IndexOfAny(new char[6] { ' ', ' ', ' ', ' ', ' ', ' ' });
                if (nIndexOf > 0)
                {
                    csAngle = csAngle.Substring(0, nIndexOf) + "'" + csAngle.Substring(nIndexOf + 1);
                }
            }
            string[] arAngle = csAngle.Split('°');
            // A string with no degree sign returns 0.0, with no error. Once a ° is present, a
            // missing ' leaves the seconds empty.
            if (arAngle.Length <= 1) return 0.0;

            string csGradi = string.Empty;
            csGradi = arAngle[0];
            string[] arPrimi = arAngle[1].Split('\'');
            string csPrimi = string.Empty;
            if (arPrimi.Length > 0)
            {
                csPrimi = arPrimi[0];
            }
            string csSecondi = arPrimi.Length > 1 ? arPrimi[1].Replace("\"", "") : string.Empty;
            double dGradi = AnUtility.ConvertToDouble(csGradi);
            double dPrimi = AnUtility.ConvertToDouble(csPrimi);
            double dSecondi = AnUtility.ConvertToDouble(csSecondi);
            // Each part enters as its absolute value, and the sign found at the start is applied
            // once. A minus on the degrees therefore never leaves the minutes and seconds added
            // with the opposite sign.
            double dAngolo = Math.Abs(dGradi) + (Math.Abs(dPrimi) / 60.0) + (Math.Abs(dSecondi) / 3600.0);
            return bNegativo ? -dAngolo : dAngolo;
        }

        /// <summary>
        /// Splits decimal degrees by truncating toward zero. For 45.5041666 the degrees are 45 and
        /// the remainder is 0.5041666 × 60 = 30.25, so the minutes are 30 and the seconds 0.25 × 60
        /// = 15. The result is 45°30'15.00". The N0 and N2 formats follow the current culture, so
        /// digit grouping and the decimal mark change with it.
        /// </summary>
        public static string DegToDms(double dAngle)
        {
            double dAng = dAngle;
            double dGradi = (int)dAng;
            double dDecima = (dAng - dGradi) * 60.0;
            double dPrimi = (int)dDecima;
            double dSecondi = (dDecima - dPrimi) * 60.0;
            return dGradi.ToString("N0") + "°" + dPrimi.ToString("N0") + "'" + dSecondi.ToString("N2") + "\"";
        }

        /// <summary>
        /// Accepts text of the form D°M'S" by splitting on °, then on ', then on the double quote,
        /// and every one of the three parts must pass AnUtility.IsNumeric. Missing parts stay empty
        /// strings, so whether "45" or "45°30" is accepted depends on how IsNumeric treats an empty
        /// string. The space-separated form that DmsToDeg rewrites is not rewritten here, and its
        /// whole text lands in the degree part.
        /// </summary>
        public static bool IsDeg(string csAngle)
        {                        
            if (string.IsNullOrEmpty(csAngle))
            {
                return false;
            }
            string csGradi = string.Empty;
            string csPrimi = string.Empty;
            string csSecondi = string.Empty;
            string[] arAngle = csAngle.Split('°');
            if (arAngle.Length > 0)
            {
                csGradi = arAngle[0];                
            }
            if (arAngle.Length > 1)
            {
                string[] arPrimi = arAngle[1].Split('\'');
                if (arPrimi.Length > 0)
                {
                    csPrimi = arPrimi[0];
                }
                if (arPrimi.Length > 1)
                {
                    string[] arSecondi = arPrimi[1].Split('"');
                    if (arSecondi.Length > 0)
                    {
                        csSecondi = arSecondi[0];
                    }
                }
            }
            if (!AnUtility.IsNumeric(csGradi))
            {
                return false;
            }
            if (!AnUtility.IsNumeric(csPrimi))
            {
                return false;
            }
            if (!AnUtility.IsNumeric(csSecondi))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Degrees from radians: Math.PI gives 180.
        /// </summary>
        public static double GetGradi(double dRad)
        {            
            return (dRad * 180.0) / Math.PI;
        }

        /// <summary>
        /// Radians from degrees: 180 gives Math.PI. The cartesian and local-plane methods below
        /// expect radians, so callers wrap degree values with this.
        /// </summary>
        public static double GetRadianti(double dGradi)
        {            
            return (dGradi*Math.PI) / 180.0;
        }

        /// <summary>
        /// Turns Earth-centred X, Y, Z in metres into longitude and latitude in radians and a
        /// height above the WGS84 ellipsoid in metres. It uses a closed form with no iteration.
        /// </summary>
        public static void ConvertCartesianeToWGS84(double dX, double dY, double dZ, out double dLong, out double dLat, out double dAlt)
        {            
            // a and b are the WGS84 semi-major and semi-minor axes in metres. The e computed below
            // is the first eccentricity squared (about 0.0066944), and e_ is the second
            // eccentricity squared (about 0.0067395).
            double a = 6378137;                                 //asse maggiore        
            double b = 6356752.314;                             //asse minore        
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2);      //appiatimento        
            double d = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));          //distanza dal centro        
            double e_ = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(b, 2);    //appiatimento        
            // p is an auxiliary angle scaled by the axis ratio. The latitude formula then corrects
            // tan(lat) with the sin³ and cos³ terms of p.
            double p = Math.Atan((dZ * a) / (d * b));            //angolo            
            double dLatRad = Math.Atan((dZ + e_ * b * Math.Pow(Math.Sin(p), 3)) /
                (d - e * a * Math.Pow(Math.Cos(p), 3)));
            dLat = dLatRad;
            // Atan2(dY, dX) covers the full -180°..180° range, including points with negative X.
            double dLongRad = Math.Atan2(dY, dX);
            dLong = dLongRad;
            // Example: (6378137, 0, 0) gives d = a, p = 0 and latitude 0. dNu is then a, so the
            // height is a/1 − a = 0, and Atan2 gives longitude 0.
            double dNu = a / Math.Sqrt(1-e*Math.Pow(Math.Sin(dLat),2));  //Raggio di curvatura della sezione primo verticale            
            dAlt = (d / Math.Cos(dLatRad)) - dNu;                        //quota            
        }

        /// <summary>
        /// Inverse of ConvertCartesianeToWGS84. It takes longitude and latitude in radians and a
        /// height in metres and returns Earth-centred X, Y, Z in metres. Example: longitude 0,
        /// latitude 0, height 0 gives X = 6378137, Y = 0, Z = 0. At latitude 90° the Z term
        /// dNu·(1−e) equals a·√(1−e), which is b.
        /// </summary>
        public static void ConvertWGS84ToCartesiane(double dLong, double dLat, double dAlt, out double dX, out double dY, out double dZ)
        {
            double a = 6378137;                                                 //asse maggiore
            double b = 6356752.314;                                             //asse minore
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2);      //appiatimento
            double dNu = a / Math.Sqrt(1 - e * Math.Pow(Math.Sin(dLat), 2));//Raggio di curvatura della sezione primo verticale
            dX = (dNu + dAlt) * Math.Cos(dLat) * Math.Cos(dLong);
            dY = (dNu + dAlt) * Math.Cos(dLat) * Math.Sin(dLong);
            dZ = ((dNu * (1 - e)) + dAlt) * Math.Sin(dLat);
        }

        /// <summary>
        /// Reads cartesian X, Y, Z and writes latitude and longitude in radians. It uses the same
        /// closed form as ConvertCartesianeToWGS84, with no height and with b given to one more
        /// digit.
        /// </summary>
        public static void Geo2Car(double dX, double dY, double dZ, ref double dLat,ref double dLong)
        {
            // When X is 0 the method returns at once, and the ref outputs keep whatever the caller
            // put in them. ConvertCassiniToWGS84 sets them to 0.0 before the call, so in that case
            // it gets 0.
            if (dX==0) 
            { 
                return;
            }
            //Semiassi ellisse            
            double a = 6378137;                                 //asse maggiore        
            double b = 6356752.3142;                             //asse minore        
            //Appiatimento            
            double e = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(a, 2);      //appiatimento        
            //Distanza dal centro        
            double d = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));          //distanza dal centro        
            double e_ = (Math.Pow(a, 2) - Math.Pow(b, 2)) / Math.Pow(b, 2);    //appiatimento        
            double p = Math.Atan((dZ * a) / (d * b));            //angolo        
            double dLatRad = Math.Atan((dZ + e_ * b * Math.Pow(Math.Sin(p), 3)) /
                (d - e * a * Math.Pow(Math.Cos(p), 3)));
            //Latitudine
            dLat = dLatRad;
            double dLongRad = Math.Atan2(dY, dX);
            //Longitudine
            dLong = dLongRad;
        }

        /// <summary>
        /// Converte da coordinate cartesiane in formato gradi, primi, secondi a radianti
        /// </summary>
        /// <param name="csAngle">Angolo in formato cartesiano</param>
        /// <returns>Angolo in radianti</returns>
        public static Boolean Car2Geo(string csAngle,ref double dAng)
        {            
            // Needs a degree sign and an apostrophe. Anything else returns false and leaves dAng
            // unchanged. Example: 45°30'15" gives 15/3600 + 45 + 30/60 = 45.504166... degrees,
            // then × π/180 ≈ 0.7942 radians. double.TryParse follows the current culture, which
            // decides whether a decimal comma or a decimal point is read.
            string[] arAngle = csAngle.Split('°');
            string csGradi = string.Empty;
            if (arAngle.Length > 1)
            {
                csGradi = arAngle[0];
            } 
            else
            {
                return false;
            }
            
            string[] arPrimi = arAngle[1].Split('\'');
            string csPrimi = string.Empty;
            if (arPrimi.Length > 1)
            {
                csPrimi = arPrimi[0];
            }
            else
            {
                return false;
            }
            // The text after the apostrophe is cut at the first double quote. With no quote the
            // whole remainder is taken as seconds, and an empty remainder fails TryParse.
            string[] arSecondi = arPrimi[1].Split('"');
            string csSecondi = string.Empty;
            if (arSecondi.Length>0)
            {
                csSecondi=arSecondi[0];
            }
            else
            {
                return false;
            }
            double dGradi, dPrimi, dSecondi;
            if (!double.TryParse(csGradi, out dGradi) || !double.TryParse(csPrimi, out dPrimi) ||
                !double.TryParse(csSecondi, out dSecondi))
            {
                return false;
            }
            dAng = dSecondi;
            dAng = (dAng / 3600.0) + dGradi + (dPrimi / 60.0);
            dAng = (dAng / 180.0) * Math.PI;
            return true;
        }

        /// <summary>
        /// UTM zone nFuso on WGS84. The source is geographic with the point passed as (longitude,
        /// latitude). X and Y are in metres.
        /// </summary>
        public static GlobalMapperDLL.GM_Error_t32 ConvertWGS84ToUTM(double dLong,double dLat,int nFuso,
            out double dXOut,out double dYOut)
        {                                    
            // The outputs start at 0.0, so they are assigned even when the library reports an
            // error. The caller must check the returned GM_Error_t32 before using them.
            dXOut = 0.0;
            dYOut = 0.0;
            GM_Projection_t sourceProjection = new GM_Projection_t();
            sourceProjection.ProjSys = PROJSYS.PRJ_SYS_GEOGRAPHIC;
            sourceProjection.Datum = DATUM.PE_DATUM_WGS84;
            sourceProjection.Unit = UNIT.METERS;
            GM_Projection_t destProjection = new GM_Projection_t();
            destProjection.ProjSys = PROJSYS.PRJ_SYS_UTM;
            destProjection.Datum = DATUM.PE_DATUM_WGS84;
            destProjection.Unit = UNIT.METERS;
            // The zone is passed as the only projection attribute, and NumAttrs = 1 tells the
            // library to read just Attr1.
            destProjection.Attr1.mAttr = PROJATTR.UTM_ZONE;
            destProjection.Attr1.mValue = System.Convert.ToDouble(nFuso);
            destProjection.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(dLong, dLat, ref dXOut, ref dYOut, ref sourceProjection,
                                             ref destProjection);                     
        }

        /// <summary>
        /// The reverse of ConvertWGS84ToUTM. The input is in metres, as the forward call
        /// produces it.
        /// </summary>
        public static GlobalMapperDLL.GM_Error_t32 ConvertUTMToWGS84(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {                                                
            // Source and destination are the forward method's two descriptions swapped, so the
            // zone attribute now sits on the source. The outputs come back as longitude in aXOut
            // and latitude in aYOut, the same order the forward call takes them in.
            aXOut = 0.0;
            aYOut = 0.0;
            GM_Projection_t destProjection = new GM_Projection_t();
            destProjection.ProjSys = PROJSYS.PRJ_SYS_GEOGRAPHIC;
            destProjection.Datum = DATUM.PE_DATUM_WGS84;
            destProjection.Unit = UNIT.METERS;
            GM_Projection_t sourceProjection = new GM_Projection_t();
            sourceProjection.ProjSys = PROJSYS.PRJ_SYS_UTM;
            sourceProjection.Datum = DATUM.PE_DATUM_WGS84;
            sourceProjection.Unit = UNIT.METERS;
            sourceProjection.Attr1.mAttr = PROJATTR.UTM_ZONE;
            sourceProjection.Attr1.mValue = System.Convert.ToDouble(nFuso);
            sourceProjection.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, ref sourceProjection,
                                                 ref destProjection);             
        }

        /// <summary>
        /// Conversione da WGS84 a Gauss
        /// </summary>
        /// <param name="dLong">in:longitudine di ingresso</param>
        /// <param name="dLat">in:latitudine di ingresso</param>
        /// <param name="nFuso">in:Numero di fuso</param>
        /// <param name="dXOut">in out:Coordinata X esterna</param>
        /// <param name="dYOut">in out:Coordinata Y esterna</param>
        public static GlobalMapperDLL.GM_Error_t32 ConvertWGS84ToGaussBoaga(double dLong, double dLat, int nFuso, out double dXOut, out double dYOut)
        {
            // Same call shape as ConvertWGS84ToUTM. Here the destination is the
            // PE_PROJ_ITALY_1940_BOAGA system on the PE_DATUM_ED_50_E_48_48_16 datum, so the
            // source and destination datums differ.
            dXOut = 0.0;
            dYOut = 0.0;
            GM_Projection_t sourceProjection = new GM_Projection_t();
            sourceProjection.ProjSys = PROJSYS.PRJ_SYS_GEOGRAPHIC;
            sourceProjection.Datum = DATUM.PE_DATUM_WGS84;
            sourceProjection.Unit = UNIT.METERS;
            GM_Projection_t destProjection = new GM_Projection_t();
            destProjection.ProjSys = PROJSYS.PE_PROJ_ITALY_1940_BOAGA;
            destProjection.Datum = DATUM.PE_DATUM_ED_50_E_48_48_16;
            destProjection.Unit = UNIT.METERS;
            // nFuso is still passed under the UTM_ZONE attribute key, as for UTM.
            destProjection.Attr1.mAttr = PROJATTR.UTM_ZONE;
            destProjection.Attr1.mValue = System.Convert.ToDouble(nFuso);
            destProjection.NumAttrs = 1;
            return GlobalMapperDLL.GM_ProjectPoint(dLong, dLat, ref dXOut, ref dYOut, ref sourceProjection,
                                             ref destProjection);
        }

        /// <summary>
        /// Conversione da Gauss a WGS84
        /// </summary>
        /// <param name="aXIn">in: coordinata X esterna</param>
        /// <param name="aYIn">in: coordinata Y esterna</param>
        /// <param name="nFuso">in: fuso</param>
        /// <param name="aXOut">out: longitudine gradi decimali wgs84</param>
        /// <param name="aYOut">out:latitudine gradi decimali wgs84</param>
        public static GlobalMapperDLL.GM_Error_t32 ConvertGaussBoagaToWGS84(double aXIn, double aYIn, int nFuso, out double aXOut, out double aYOut)
        {                                              
            // Mirror of ConvertWGS84ToGaussBoaga with the two descriptions swapped. The outputs
            // are zeroed first, so they are assigned whatever error code comes back.
            aXOut = 0.0;
            aYOut = 0.0;
            GM_Projection_t destProjection = new GM_Projection_t();
            destProjection.ProjSys = PROJSYS.PRJ_SYS_GEOGRAPHIC;
            destProjection.Datum = DATUM.PE_DATUM_WGS84;
            destProjection.Unit = UNIT.METERS;
            GM_Projection_t sourceProjection = new GM_Projection_t();
            sourceProjection.ProjSys = PROJSYS.PE_PROJ_ITALY_1940_BOAGA;
            sourceProjection.Datum = DATUM.PE_DATUM_ED_50_E_48_48_16;
            sourceProjection.Unit = UNIT.METERS;
            sourceProjection.Attr1.mAttr = PROJATTR.UTM_ZONE;
            sourceProjection.Attr1.mValue = System.Convert.ToDouble(nFuso);
            sourceProjection.NumAttrs = 1;

            return GlobalMapperDLL.GM_ProjectPoint(aXIn, aYIn, ref aXOut, ref aYOut, 
                ref sourceProjection,ref destProjection);                        
        }

        /// <summary>
        /// The origin latitude and longitude are in degrees. The offset dX1, dY1, dZ1 is in the
        /// local frame that ConvertWGS84ToCassini produces, and the results come back in degrees.
        /// </summary>
        public static void ConvertCassiniToWGS84(double dX1,double dY1,double dZ1, double cOrigineLat, double cOrigineLong, 
            out double dPuntoLat,out double dPuntoLong)
        {            
            double dLongDeg = cOrigineLong;
            double dLatDeg = cOrigineLat;
            double dX;
            double dY;
            double dZ;
            // The origin is placed on the ellipsoid surface at height 0. Its Earth-centred
            // position both seeds the frame transform and is the base that the offset is added
            // back to.
            ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(dLongDeg), AnConvertCoord.GetRadianti(dLatDeg),
                0.0, out dX, out dY, out dZ);
            
            //Applica la rototraslazione
            AnEuleroTrasf trEul = new AnEuleroTrasf();
            // Init must run before TrasformPointInv. TrasformPointInv changes the offset in place,
            // but only this method's copies of dX1, dY1 and dZ1, because they are value
            // parameters.
            trEul.Init(dX, dY, dZ);

            dPuntoLat = 0.0;
            dPuntoLong = 0.0;

            trEul.TrasformPointInv(ref dX1, ref dY1, ref dZ1);
            // Adding the turned offset to the origin gives the point's Earth-centred position.
            // Geo2Car returns radians, which are converted to degrees below. If the summed X is 0,
            // Geo2Car returns early and both results stay 0.
            Geo2Car(dX+dX1, dY+dY1, dZ+dZ1, ref dPuntoLat, ref dPuntoLong);

            dPuntoLat = AnConvertCoord.GetGradi(dPuntoLat);
            dPuntoLong = AnConvertCoord.GetGradi(dPuntoLong);            
            
        }

        /// <summary>
        /// Reverse of ConvertCassiniToWGS84. The point and origin are taken in degrees, with
        /// latitude before longitude here, and the output is the point's X and Y in a local frame
        /// at the origin.
        /// </summary>
        internal static void ConvertWGS84ToCassini(double dLatIn, double dLongIn, double cOrigineLat, double cOrigineLong, out double dX, out double dY)
        {            
            double dLongDeg = cOrigineLong;
            double dLatDeg = cOrigineLat;
            double dX1, dY1, dZ1;
            ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(dLongDeg), AnConvertCoord.GetRadianti(dLatDeg),
                0.0, out dX1, out dY1, out dZ1);

            //Trasla il punto di ingresso tenendo conto del sistema di riferimento del piano tangente alla sferoide
            //piano rispetto all'elissoide
            double dXPt = 0.0;
            double dYPt = 0.0;
            double dZPt = 0.0;
            ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(dLongIn), AnConvertCoord.GetRadianti(dLatIn), 0.0,
                out dXPt, out dYPt, out dZPt);
            // Both positions are at height 0, so this difference is the straight chord from the
            // origin to the point, still in Earth-centred axes. It is turned into the origin's
            // frame next.
            double dDX = dXPt - dX1;
            double dDY = dYPt - dY1;
            double dDZ = dZPt - dZ1;

            //Applica la rototraslazione
            AnEuleroTrasf trEul = new AnEuleroTrasf();            
            trEul.Init(dX1, dY1, dZ1);
            // TrasformPoint changes the vector in place. The third component is then dropped, and
            // only X and Y are returned.
            trEul.TrasformPoint(ref dDX, ref dDY, ref dDZ);            
            dX = dDX; dY = dDY;
        }
    }
}
