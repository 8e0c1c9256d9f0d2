using System;

namespace TalteVia
{
    public class ItfConvertAngle
    {
        public ItfConvertAngle()
        { 
        }

        /// <summary>
        /// Questo metodo converte un angolo dalla stringa dms in decimal 
        /// </summary>
        /// <param name="csAngle">angolo in stringa  in formato gradi, primi, secondi</param>
        public static double DmsToDeg(string csAngle)
        {
            // Expects degrees, minutes and seconds marked with °, ' and ". For example, 41°30'36"
            // gives 41 + 30/60 + 36/3600 = 41.51. A missing ° or ' marker leaves the later parts
            // empty.
            string[] csGradi = csAngle.Split('°');
            string dBufferG = string.Empty;
            if(csGradi.Length != 0)
            {
                dBufferG = csGradi[0];
            }
            string[] csPrimi = csGradi.Length > 1 ? csGradi[1].Split('\'') : new string[0];
            string dBufferP = string.Empty;
            if (csPrimi.Length != 0)
            {
                dBufferP = csPrimi[0];
            }
            string[] csSecondi = csPrimi.Length > 1 ? csPrimi[1].Split('"') : new string[0];
            string dBufferS = string.Empty;
            if (csSecondi.Length != 0)
            {
                dBufferS = csSecondi[0];
            }
            double dGradi = ItfUtil.ConvertToDouble(dBufferG);
            double dPrimi = ItfUtil.ConvertToDouble(dBufferP);
            double dSecondi = ItfUtil.ConvertToDouble(dBufferS);
            return dGradi + (dPrimi / 60) + (dSecondi / 3600);
        }

        /// <summary>
        /// Questo metodo restituisce l'angolo in formato sessagesimale
        /// </summary>
        /// <param name="dAngle"></param>
        /// <returns></returns>
        public static string DegToDms(double dAngle)
        {
            double dNumber = dAngle;
            // Each part is truncated toward zero. For example, 41.51 gives 41°, then 0.51 × 60 =
            // 30.6 gives 30', then 0.6 × 60 gives 36.00". For negative input, every part carries
            // the minus sign.
            int n1 = (int)((double)dNumber);
            double n2 = (((double)dNumber) - n1) * 60;
            int n3 = (int)n2;
            double n4 = Math.Round((n2 - n3) * 60, 2, MidpointRounding.AwayFromZero);
            if (Math.Abs(n4) >= 60)
            {
                n3 += Math.Sign(n4);
                n4 = 0;
            }
            if (Math.Abs(n3) >= 60)
            {
                n1 += Math.Sign(n3);
                n3 = 0;
            }
            // "N0" and "N2" follow the current culture for group and decimal separators. Seconds
            // are rounded to two decimals.
            return n1.ToString("N0") + "°" + n3.ToString("N0") + "'" + n4.ToString("N2") + "\"";
        }

        /// <summary>
        /// Questo metodo verifica se una stringa è un angolo in formato gradi, minuti, secondi
        /// </summary>
        /// <param name="csAngle"></param>
        /// <returns></returns>
        public static bool IsDeg(string csAngle)
        {
            // Unlike DmsToDeg, a missing °, ' or " marker does not throw here. The missing part
            // stays empty and is passed to ItfUtil.IsNumeric as it is.
            if(string.IsNullOrEmpty(csAngle))
            {
                return false;
            }
            string csGradi = string.Empty;
            string csPrimi = string.Empty;
            string csSecondi = string.Empty;
            string[] csGrdminsec = csAngle.Split('°');
            if(csGrdminsec.Length !=0)
            {
                csGradi = csGrdminsec[0];
            }
            if(csGrdminsec.Length > 1)
            {
                string[] csPSec = csGrdminsec[1].Split('\'');
                if(csPSec.Length !=0)
                {
                    csPrimi = csPSec[0];
                }
                if (csPSec.Length > 1)
                {
                    string[] csSec = csPSec[1].Split('\"');
                    if (csSec.Length != 0)
                    {
                        csSecondi = csSec[0];
                    }
                }
            }
            if(!ItfUtil.IsNumeric(csGradi))
            {
                return false;
            }
            if(!ItfUtil.IsNumeric(csPrimi))
            {
                return false;
            }
            if(!ItfUtil.IsNumeric(csSecondi))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Questo metodo restituisce il valore in gradi partendo da un angolo in radianti
        /// </summary>
        /// <param name="dRad"></param>
        /// <returns></returns>
        public static double GetGradi(double dRad)
        {
            return (dRad * 180) / Math.PI;
        }

        /// <summary>
        /// Questo metodo restituisce il valore in radianti partendo da un angolo in gradi
        /// </summary>
        /// <param name="dGradi"></param>
        /// <returns></returns>
        public static double GetRadianti(double dGradi)
        {
            return (dGradi * Math.PI) / 180;
        }

        /// <summary>
        /// Questo metodo converte da cartesiane a WGS84
        /// </summary>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        /// <param name="dZ"></param>
        /// <param name="dLong"></param>
        /// <param name="dLat"></param>
        /// <param name="dAlt"></param>
        public static void ConvertCartesianeToWGS84(double dX,double dY ,double dZ,out double dLong,out double dLat,out double dAlt)
        {
            // WGS84 semi-major axis a and semi-minor axis b, in metres. dEsserzSup is e² = (a² −
            // b²)/a² ≈ 0.006694, and dEsserzInf is e'² = (a² − b²)/b² ≈ 0.006739.
            double dSemAss = 6378137; //m
            double dSemAssSec = 6356752.314; //m
            double dEsserzSup = (Math.Pow(dSemAss,2) - Math.Pow(dSemAssSec,2))/Math.Pow(dSemAss,2);
            double dP = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            double dEsserzInf = (Math.Pow(dSemAss, 2) - Math.Pow(dSemAssSec, 2)) / Math.Pow(dSemAssSec, 2);
            // One-step closed-form latitude with no iteration. All angle outputs are in radians.
            double dTeta = Math.Atan((dZ * dSemAss) / (dP * dSemAssSec));
            double dLat1 = Math.Atan((dZ + (dEsserzInf * dSemAssSec * Math.Pow(Math.Sin(dTeta), 3))) / (dP - (dEsserzSup * dSemAss * (Math.Pow(Math.Cos(dTeta), 3)))));
            dLat = dLat1;
            // Longitude comes from Atan2, so its range is −π..π radians.
            double dLon1 = Math.Atan2(dY, dX);
            dLong = dLon1;
            // N is the prime-vertical radius at the computed latitude. Height is P/cos(lat) − N.
            double dVariato = dSemAss / Math.Sqrt(1 - (dEsserzSup * Math.Pow(Math.Sin(dLat), 2)));
            dAlt = (dP / Math.Cos(dLat1)) - dVariato;
        }

        /// <summary>
        /// Questo metodo converte da WGS84 a cartesiane
        /// </summary>
        /// <param name="dLong"></param>
        /// <param name="dLat"></param>
        /// <param name="dAlt"></param>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        /// <param name="dZ"></param>
        public static void ConvertWGS84ToCartesiane(double dLong, double dLat, double dAlt, out double dX, out double dY, out double dZ)
        {
            double dSemAss = 6378137; //m
            double dSemAssSec = 6356752.314; //m
            double dEsserzSup = (Math.Pow(dSemAss, 2) - Math.Pow(dSemAssSec, 2)) / Math.Pow(dSemAss, 2);
            // Latitude and longitude are in radians and altitude in metres. At the equator N = a,
            // so lat 0, long 0, alt 0 gives X = 6378137, Y = 0, Z = 0.
            double dRn = dSemAss / Math.Sqrt(1 - (dEsserzSup * Math.Pow(Math.Sin(dLat), 2)));
            dX = (dRn + dAlt) * Math.Cos(dLat) * Math.Cos(dLong);
            dY = (dRn + dAlt) * Math.Cos(dLat) * Math.Sin(dLong);
            dZ = (dRn * (1 - dEsserzSup) + dAlt) * Math.Sin(dLat);
        }
    }
} 
