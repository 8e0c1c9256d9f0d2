/*
 * Converts between WGS84 geodetic coordinates and Earth-centred Cartesian ones, between radians
 * and degrees, and between degree-minute-second text and numbers. The geodetic routines work in
 * radians and metres and use the WGS84 semi-axes, the first eccentricity squared (a²−b²)/a² and
 * the prime-vertical radius N = a/√(1−e²·sin²φ). The text routines split on °, then ', then "; the
 * closing " is optional, because splitting always yields at least one piece. DmsToDeg and DegToDms
 * work in decimal degrees, whereas Car2Geo gives radians.
 */
using System;

namespace Melbelix
{
    public class AnConvertAngle
    {
        /// <summary>
        /// Longitude and latitude are taken in radians and height in metres. Example: latitude 0,
        /// longitude 0 and height 0 give N = a, so X = 6378137, Y = 0 and Z = 0.
        /// </summary>
        public static void ConvertWGS84ToCartesiane(double dLong, double dLat, double dAlt, out double dX, out double dY, out double dZ)
        {
            double dA; //Semiasse Maggiore
            double dB; // Semiasse Minore
            dA = 6378137;
            dB = 6356752.3140;
            // With these axes the first eccentricity squared is about 0.00669438.
            double dE2 = (Math.Pow(dA, 2) - Math.Pow(dB, 2)) / Math.Pow(dA, 2);
            double dN = dA / Math.Sqrt(1 - dE2 * Math.Pow(Math.Sin(dLat), 2));

            dX = (dN + dAlt) * Math.Cos(dLat) * Math.Cos(dLong);
            dY = (dN + dAlt) * Math.Cos(dLat) * Math.Sin(dLong);
            // Z uses N·(1−e²) rather than N, the standard ellipsoid term for the axial component.
            dZ = (dN * (1 - dE2) + dAlt) * Math.Sin(dLat);
        }

        public AnConvertAngle()
        {
        }

        /// <summary>
        /// Recovers latitude and longitude in radians from Earth-centred X, Y and Z with the same
        /// single-step formula as ConvertCartesianeToWGS84; only those two values are written back.
        /// </summary>
        public static void Geo2Car(double dX, double dY, double dZ,
                                    ref double dLat, ref double dLong)
        {
            // With X exactly 0, both ref values keep what the caller passed, even when Y is
            // non-zero.
            if (dX == 0)
                return;
            double dA; //Semiasse Maggiore
            double dB; // Semiasse Minore
            dA = 6378137;  //manuale
            dB = 6356752.3142; //manuale
            double E = (Math.Pow(dA, 2) - Math.Pow(dB, 2)) / Math.Pow(dA, 2);
            double dP = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            double ee = (Math.Pow(dA, 2) - Math.Pow(dB, 2)) / Math.Pow(dB, 2);
            // T is the parametric latitude used as the starting estimate, and P is the distance
            // from the polar axis.
            double dT = Math.Atan((dZ * dA) / (dP * dB));
            double dPhi = Math.Atan((dZ + ee * dB * Math.Pow(Math.Sin(dT), 3))
                                                / (dP - E * dA * Math.Pow(Math.Cos(dT), 3)));

            dLat = dPhi;
            // Atan2 of Y and X gives -pi..pi, so longitudes with X < 0 keep their quadrant.
            double dLambda = Math.Atan2(dY, dX);
            dLong = dLambda;
            double dN = dA / Math.Sqrt(1 - E * Math.Pow(Math.Sin(dLat), 2));
            double elev = dP / Math.Cos(dPhi) - dN;
        }
        /// <summary>
        /// Parses D°M'S text into radians, using double.TryParse with the current culture. For
        /// "45°30'0" the pieces 45, 30 and 0 give 45.5 degrees, and 45.5/180·π ≈ 0.7941. Returns
        /// false, leaving dAng as passed, when the ° or ' mark is missing or any piece fails to
        /// parse; "45°30'" fails because its seconds piece is empty.
        /// </summary>
        public static bool Car2Geo(string csAngle, ref double dAng)
        {
            string[] csArr = csAngle.Split('°');
            string csDeg = string.Empty;
            if (csArr.Length > 1)
            {
                csDeg = csArr[0];
            }
            else
                return false;

            string[] csArrA = csArr[1].Split('\'');
            string csMin = string.Empty;
            if (csArrA.Length > 1)
            {
                csMin = csArrA[0];
            }
            else
                return false;

            string[] csArrB = csArrA[1].Split('"');
            string csSec = string.Empty;
            if (csArrB.Length > 0)
            {
                csSec = csArrB[0];
            }
            else
                return false;

            double dDeg, dMin, dSec;
            if (!double.TryParse(csDeg, out dDeg) || !double.TryParse(csMin, out dMin) || !double.TryParse(csSec, out dSec))
                return false;
            dAng = dSec;

            dAng = dDeg + dMin / 60 + dAng / 3600;
            dAng = dAng / 180 * Math.PI;
            return true;

        }
        /// <summary>
        /// Splits the text as Car2Geo does but returns decimal degrees, converting each piece with
        /// AnUtil.ConvertToDouble. Example: "45°30'36"" gives 45 + 30/60 + 36/3600 = 45.51. Empty
        /// text or a missing ° or ' mark returns 0, the same value a real zero angle gives.
        /// </summary>
        public static double DmsToDeg(string csAngle)
        {
            if (csAngle.Length == 0)
                return 0;
            string[] csArr = csAngle.Split('°');
            string csDeg = string.Empty;
            if (csArr.Length > 1)
            {
                csDeg = csArr[0];
            }
            else
                return 0;

            string[] csArrA = csArr[1].Split('\'');
            string csMin = string.Empty;
            if (csArrA.Length > 1)
            {
                csMin = csArrA[0];
            }
            else
                return 0;

            string[] csArrB = csArrA[1].Split('"');
            string csSec = string.Empty;
            if (csArrB.Length > 0)
            {
                csSec = csArrB[0];
            }
            else
                return 0;

            double dDeg = AnUtil.ConvertToDouble(csDeg);
            double dMin = AnUtil.ConvertToDouble(csMin);
            double dSec = AnUtil.ConvertToDouble(csSec);

            double dValue = dDeg + dMin / 60 + dSec / 3600;
            return dValue;
        }
        /// <summary>
        /// Splits the value by truncating through int casts. 45.51 gives 45 degrees; the remainder
        /// 0.51·60 = 30.6 gives 30 minutes; then 0.6·60 = 36 seconds, written as 45°30'36.00". The
        /// N0 and N2 formats follow the current culture.
        /// </summary>
        public static string DegToDms(double dAngle)
        {
            double dDeg = dAngle;
            double dGradiList = (int)dDeg;
            double dValGradi = dDeg - dGradiList;
            double dValMinuti = dValGradi * 60;
            double dMinutiList = (int)dValMinuti;
            double dValMinuti1 = dValMinuti - dMinutiList;
            double dValSecondi = dValMinuti1 * 60;
            string csAngle = dGradiList.ToString("N0") + "°" + dMinutiList.ToString("N0") + "'" + dValSecondi.ToString("N2") + "\"";
            // An angle that formats as zero is returned as an empty string.
            if (csAngle == "0°0'0.00\"")
                csAngle = "";
            return csAngle;
        }
        /// <summary>
        /// Unlike the parsers, a missing mark does not fail at once. Absent pieces stay empty and
        /// all three pieces are then checked with AnUtil.IsNumeric, so the result for text such as
        /// "45" depends on how that method treats an empty string.
        /// </summary>
        public static bool IsDeg(string csAngle)
        {
            if (String.IsNullOrEmpty(csAngle))
                return false;
            string csD = string.Empty;
            string csM = string.Empty;
            string csS = string.Empty;

            string[] csArr = csAngle.Split('°');
            if (csArr.Length > 0)
            {
                csD = csArr[0];
            }
            if (csArr.Length > 1)
            {
                string[] csArrA = csArr[1].Split('\'');
                if (csArrA.Length > 0)
                {
                    csM = csArrA[0];
                }
                if (csArrA.Length > 1)
                {
                    string[] csArrB = csArrA[1].Split('"');
                    if (csArrB.Length > 0)
                    {
                        csS = csArrB[0]; // sono tre cicli if
                    }
                }
            }
            if (AnUtil.IsNumeric(csD) == false)
                return false;
            if (AnUtil.IsNumeric(csM) == false)
                return false;
            if (AnUtil.IsNumeric(csS) == false)
                return false;
            return true;
        }
        /// <summary>
        /// converte radianti in gradi
        /// </summary>
        /// <param name="dRad">double radianti</param>
        public static double GetGradi(double dRad)
        {
            // For example, π gives 180.
            return (dRad * 180) / Math.PI;
        }
        /// <summary>
        /// converte gradi in radianti
        /// </summary>
        /// <param name="dGradi">double gradi</param>
        public static double GetRadianti(double dGradi)
        {
            return dGradi * Math.PI / 180;
        }

        /// <summary>
        /// Inverse of ConvertWGS84ToCartesiane that also returns height above the ellipsoid as
        /// P/cos φ − N. Example: X = 6378137 and Y = Z = 0 give T = 0, φ = 0, λ = 0, N = a and
        /// height 0.
        /// </summary>
        public static void ConvertCartesianeToWGS84(double dX, double dY, double dZ, out double dLong, out double dLat, out double dAlt)
        {
            double dA; //Semiasse Maggiore
            double dB; // Semiasse Minore
            dA = 6378137;
            dB = 6356752.31400;
            double E = (Math.Pow(dA, 2) - Math.Pow(dB, 2)) / Math.Pow(dA, 2);
            double dP = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            double ee = (Math.Pow(dA, 2) - Math.Pow(dB, 2)) / Math.Pow(dB, 2);
            double dT = Math.Atan((dZ * dA) / (dP * dB));
            // Bowring's closed-form latitude; the result is used directly, with no further
            // iteration.
            double dPhi = Math.Atan((dZ + ee * dB * Math.Pow(Math.Sin(dT), 3))
                                                / (dP - E * dA * Math.Pow(Math.Cos(dT), 3)));
            dLat = dPhi;
            double dLambda = Math.Atan2(dY, dX);
            dLong = dLambda;
            double dN = dA / Math.Sqrt(1 - E * Math.Pow(Math.Sin(dLat), 2));
            dAlt = dP / Math.Cos(dPhi) - dN;
        }
    }
}
