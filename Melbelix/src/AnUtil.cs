/*
 * Static helpers for parsing numbers with either a comma or a dot as decimal separator, degree and
 * radian conversion, warning and error message boxes, list chunking and the mode of a sequence of
 * doubles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using System.Windows;
using System.Windows.Forms;
using System.Globalization;

namespace Melbelix
{
    class AnUtil
    {
        public static bool IsNumeric(string csExpression, out double retNum)
        {
            CultureInfo culture = new CultureInfo("en-US");
            NumberFormatInfo n = culture.NumberFormat;
            // Every comma becomes a dot before parsing with en-US rules, so "3,5" and "3.5" both
            // give 3.5.
            csExpression = csExpression.Replace(',', '.');

            // TryParse leaves retNum at 0 on failure; NumberStyles.Any also accepts signs,
            // exponents, surrounding spaces and a currency symbol.
            bool isNum = Double.TryParse(Convert.ToString(csExpression),
                                       System.Globalization.NumberStyles.Any,
                                           culture, out retNum);
            return isNum;
        }

        public static double GetGradi(double dRad)
        {
            // Example: Math.PI / 2 gives 90.
            return dRad * 180 / Math.PI;
        }

        public static double GetRadianti(double dGradi)
        {
            return dGradi * Math.PI / 180;
        }

        public static bool IsNumeric(string csExpression)
        {
            CultureInfo culture = new CultureInfo("en-US");
            NumberFormatInfo n = culture.NumberFormat;
            csExpression = csExpression.Replace(',', '.');

            bool isNum;

            double retNum = 0;
            isNum = Double.TryParse(Convert.ToString(csExpression),
                                       NumberStyles.Any,
                                            culture, out retNum);
            return isNum;
        }

        public static double ConvertToDouble(string csExpression)
        {
            CultureInfo culture = new CultureInfo("en-US");
            NumberFormatInfo n = culture.NumberFormat;
            csExpression = csExpression.Replace(',', '.');
            double retNum = 0;
            // The success flag is ignored, so text that does not parse returns 0, the same as a
            // real zero.
            Double.TryParse(Convert.ToString(csExpression),
                                       NumberStyles.Any,
                                            culture, out retNum);
            return retNum;
        }

        public static void AnpMessageWarning(string csText)
        {
            System.Windows.Forms.MessageBox.Show(csText, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static void AnpMessageError(string csText)
        {
            System.Windows.Forms.MessageBox.Show(csText, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Takes a source list and splits it into "chunks" of provided size.
        /// </summary>
        /// <typeparam name="T">list type</typeparam>
        /// <param name="source">the source list to split into chunks</param>
        /// <param name="chunksize">size of the chunks</param>
        /// <returns>list of chunked lists</returns>
        public static IEnumerable<IEnumerable<T>> SplitList<T>(IEnumerable<T> source, int chunksize)
        {
            // Each pass yields the first chunksize items and then drops them. [1,2,3,4,5] with
            // size 2 yields [1,2], [3,4], [5], and an empty source yields nothing. chunksize must
            // be at least 1, since Skip(0) leaves source unchanged and the loop would not end.
            while (source.Any())
            {
                yield return source.Take(chunksize);
                source = source.Skip(chunksize);
            }
        }

        public static IEnumerable<double> Moda(IEnumerable<double> list)
        {
            try
            {
                var valuesClusters = (from values in list
                                      group values by values into valueCluster
                                      select new { Value = valueCluster.Key, Occurrence = valueCluster.Count() }).ToList();
                // Max throws InvalidOperationException on an empty list, and the catch passes it
                // on to the caller.
                int maxOccurrence = valuesClusters.Max(g => g.Occurrence);
                // Keeps every value tied at the top count, so [1,2,2,3,3] gives 2 and 3, while
                // [1,2,3] gives an empty result because no value repeats.
                return from x in valuesClusters
                       where (x.Occurrence == maxOccurrence && maxOccurrence > 1)
                       select x.Value;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
