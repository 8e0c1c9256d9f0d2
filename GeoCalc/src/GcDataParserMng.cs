/*
 * Turns delimited text files into GcPunto lists and writes them back out, with the column order
 * and separator taken from the settings. Input and output each have a metric layout and a
 * geographic one. ImportFile splits each line and passes field i to SetValue together with the
 * i-th column name. ExportFile builds each line from GetValue in the same way. ExportFileDxf and
 * ExportCoordinateInAnalist write fixed layouts that ignore the settings. Numbers are written with
 * the invariant culture, and IsDms is also used by the single-point DMS page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GeoCalc.Properties;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace GeoCalc
{
    /// <summary>
    /// Reads and writes point files in the four layouts GcFormatoFileDlg keeps in the settings
    /// (columns, extension, separator). Column names: Nome, Est, Nord, Latitudine and Longitudine
    /// (sessagesimal, 45°30'15" or 45 30 15), "... (Sessadecimali)" (decimal degrees), Quota (the
    /// height of the point kind), Commento, Altro (skipped on reading, empty on writing).
    /// </summary>
    public static class GcDataParserMng
    {
        /// <summary>
        /// Reads the file with the input layout (the geographic one when bLatLong). A line with
        /// fewer fields than the layout, or a bad number, stops the reading with a message.
        /// </summary>
        public static bool ImportFile(out List<GcPunto> cPointsList, string csFileName, bool bLatLong)
        {
            // Assigned before any check, so the caller always gets a list: empty if the file can't
            // be read, and holding the points before the bad line if a later line fails.
            cPointsList = new List<GcPunto>();
            // The setting is a comma-separated list of column names matched exactly by SetValue; a
            // name that matches no case, such as " Est" with a leading space, has its field
            // skipped.
            string[] cColumns = (bLatLong ? Settings.Default.g_csFormatoInputGeoColonne : Settings.Default.g_csFormatoInputColonne).Split(',');
            string csSep = bLatLong ? Settings.Default.g_csFormatoInputGeoSep : Settings.Default.g_csFormatoInputSep;

            string[] cLines;
            try
            {
                // Any read error (missing file, no access) is shown to the user and turned into
                // false instead of being thrown.
                cLines = File.ReadAllLines(csFileName);
            }
            catch (Exception cEx)
            {
                MessageBox.Show("Attenzione impossibile leggere il file: " + cEx.Message);
                return false;
            }

            for (int nLine = 0; nLine < cLines.Length; nLine++)
            {
                // Blank and whitespace-only lines are skipped, but nLine still counts them, so the
                // messages give the 1-based line number in the file.
                if (cLines[nLine].Trim().Length == 0)
                    continue;
                string[] cFields = Split(cLines[nLine], csSep);
                if (cFields.Length < cColumns.Length)
                {
                    MessageBox.Show("Attenzione riga " + (nLine + 1) + ": trovate " + cFields.Length + " colonne, il formato ne richiede " + cColumns.Length + ".");
                    return false;
                }
                GcPunto cPoint = new GcPunto();
                for (int i = 0; i < cColumns.Length; i++)
                {
                    // SetValue refuses only a non-sessagesimal Latitudine or Longitudine and a
                    // non-numeric value in a numeric column; text columns always pass.
                    if (!SetValue(cPoint, cColumns[i], cFields[i].Trim(), bLatLong))
                    {
                        MessageBox.Show("Attenzione riga " + (nLine + 1) + ": valore '" + cFields[i].Trim() + "' non valido nella colonna " + cColumns[i] + ".");
                        return false;
                    }
                }
                cPointsList.Add(cPoint);
            }

            // A file that has only blank lines passes the loop with no points and is reported
            // here.
            if (cPointsList.Count == 0)
            {
                MessageBox.Show("Attenzione nessun punto trovato nel file!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the points with the output layout (the geographic one when bGeo), the file taking
        /// the layout's extension.
        /// </summary>
        public static void ExportFile(bool bGeo, string csFileName, List<GcPunto> cPointsList)
        {
            // Unlike ImportFile, this returns nothing: errors are only shown to the user, and the
            // caller can't tell whether the file was written.
            string[] cColumns = (bGeo ? Settings.Default.g_csFormatoOutputGeoColonne : Settings.Default.g_csFormatoOutputColonne).Split(',');
            string csSep = bGeo ? Settings.Default.g_csFormatoOutputGeoSep : Settings.Default.g_csFormatoOutputSep;
            string csExt = bGeo ? Settings.Default.g_csFormatoOutputGeoExt : Settings.Default.g_csFormatoOutputExt;
            try
            {
                // The layout's extension replaces the chosen one, for example "punti.txt" with
                // "csv" becomes "punti.csv"; an existing file of that name is overwritten.
                using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(csFileName, csExt)))
                {
                    foreach (GcPunto cPoint in cPointsList)
                    {
                        string[] cFields = new string[cColumns.Length];
                        for (int i = 0; i < cColumns.Length; i++)
                            cFields[i] = GetValue(cPoint, cColumns[i], bGeo);
                        // Fields are joined as they are, with no quoting, and one line is written
                        // per point in list order.
                        sw.WriteLine(string.Join(csSep, cFields));
                    }
                }
            }
            catch (Exception cEx)
            {
                MessageBox.Show("Attenzione impossibile scrivere il file: " + cEx.Message);
            }
        }

        /// <summary>
        /// One POINT (layer PUNTI) and one TEXT with the name (layer NOME) per point: Est, Nord,
        /// Quota, or Longitudine, Latitudine, Altitudine when bGeo.
        /// </summary>
        public static void ExportFileDxf(bool bGeo, string csFileName, List<GcPunto> cPointsList)
        {
            // Every point goes into one new document, which is saved only after the loop.
            DxfDocument cDoc = new DxfDocument();
            foreach (GcPunto cPoint in cPointsList)
            {
                double dX = bGeo ? cPoint.Longitudine : cPoint.Est;
                double dY = bGeo ? cPoint.Latitudine : cPoint.Nord;
                double dZ = bGeo ? cPoint.Altitudine : cPoint.Quota;
                // The double coordinates are converted to float, because Vector3f holds floats.
                netDxf.Entities.Point cPunto = new netDxf.Entities.Point(new Vector3f((float)dX, (float)dY, (float)dZ));
                cPunto.Layer = new Layer("PUNTI");
                cPunto.Color = new AciColor(Color.Red);
                cDoc.AddEntity(cPunto);

                // The name sits just right of and above the point; degrees need a far smaller text.
                float fHeight = bGeo ? 0.00002f : 2.0f;
                // Example: in metres the text is 2 high and starts at X+0.5, Y+1; in degrees it is
                // 0.00002 high and starts at X+0.000005, Y+0.00001. The text always sits at height
                // 0, whatever the point's Z.
                Text cText = new Text(cPoint.Nome, new Vector3f((float)dX + fHeight / 4, (float)dY + fHeight / 2, 0), fHeight);
                cText.Layer = new Layer("NOME");
                cDoc.AddEntity(cText);
            }
            try
            {
                // Any failure while saving shows the same error box and is not thrown again.
                cDoc.Save(csFileName, DxfVersion.AutoCad2000);
            }
            catch
            {
                MessageBox.Show("Errore nella creazione del file Dxf!", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The host's coordinate file: one line per point, Nome|Est|Nord|Quota|Codice.
        /// </summary>
        public static bool ExportCoordinateInAnalist(string csFileName, List<GcPunto> cPointsList)
        {
            // A null or empty list writes no file and returns false. Errors from the writer below
            // are not caught here, unlike in ExportFile.
            if (cPointsList == null || cPointsList.Count == 0)
                return false;
            using (StreamWriter sw = new StreamWriter(csFileName))
            {
                // Example: Nome P1, Est 1234.5, Nord 5000, Quota 12.3456, Codice A gives
                // "P1|1234.500|5000.000|12.346|A".
                foreach (GcPunto cPoint in cPointsList)
                    sw.WriteLine(cPoint.Nome + "|" + Number(cPoint.Est, 3) + "|" + Number(cPoint.Nord, 3) + "|" + Number(cPoint.Quota, 3) + "|" + cPoint.Codice);
            }
            return true;
        }

        /// <summary>Sessagesimal angle, with the marks (45°30'15") or separated by spaces (45 30 15).</summary>
        internal static bool IsDms(string csAngle)
        {
            // Every N and E letter is removed, wherever it stands, before the form is checked; S
            // and W are not removed.
            csAngle = csAngle.Replace("N", "").Replace("E", "").Trim();
            if (!csAngle.Contains("°"))
            {
                // Space form needs exactly three parts split on single spaces: "45 30 15" becomes
                // 45°30'15", while "45  30 15" with a double space has four parts and is refused.
                string[] csParts = csAngle.Split(' ');
                if (csParts.Length != 3)
                    return false;
                csAngle = csParts[0] + "°" + csParts[1] + "'" + csParts[2] + "\"";
            }
            return GcConvertCoord.IsDeg(csAngle);
        }

        private static string[] Split(string csLine, string csSep)
        {
            // Fields lined up with several spaces count as one separator.
            if (csSep == " ")
                return csLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Any other separator is matched as an exact string and empty fields are kept, so
            // "A;;B" gives three fields and the middle one is empty.
            return csLine.Split(new string[] { csSep }, StringSplitOptions.None);
        }

        private static bool SetValue(GcPunto cPoint, string csColumn, string csValue, bool bGeo)
        {
            // Altro and any unknown name fall through to the final return true, so their field is
            // read but not stored.
            switch (csColumn)
            {
                case "Nome":
                    cPoint.Nome = csValue;
                    return true;
                case "Commento":
                    cPoint.Codice = csValue;
                    return true;
                case "Latitudine":
                case "Longitudine":
                    // Plain decimal degrees are refused in these columns; they belong to the
                    // "(Sessadecimali)" columns.
                    if (!IsDms(csValue))
                        return false;
                    if (csColumn == "Latitudine")
                        cPoint.Latitudine = GcConvertCoord.DmsToDeg(csValue);
                    else
                        cPoint.Longitudine = GcConvertCoord.DmsToDeg(csValue);
                    return true;
                case "Est":
                case "Nord":
                case "Quota":
                case "Latitudine (Sessadecimali)":
                case "Longitudine (Sessadecimali)":
                    if (!GcCommon.IsNumeric(csValue))
                        return false;
                    double dValue = GcCommon.ConvertToDouble(csValue);
                    // Quota fills Altitudine in a geographic layout and Quota otherwise; the two
                    // "(Sessadecimali)" names reach the last two branches, and StartsWith tells
                    // them apart.
                    if (csColumn == "Est") cPoint.Est = dValue;
                    else if (csColumn == "Nord") cPoint.Nord = dValue;
                    else if (csColumn == "Quota" && bGeo) cPoint.Altitudine = dValue;
                    else if (csColumn == "Quota") cPoint.Quota = dValue;
                    else if (csColumn.StartsWith("Latitudine")) cPoint.Latitudine = dValue;
                    else cPoint.Longitudine = dValue;
                    return true;
            }
            return true;
        }

        private static string GetValue(GcPunto cPoint, string csColumn, bool bGeo)
        {
            // Metric values get 3 decimals, decimal degrees 8, and sessagesimal angles use
            // GcConvertCoord.DegToDms; Altro and unknown names give an empty field.
            switch (csColumn)
            {
                case "Nome": return cPoint.Nome;
                case "Commento": return cPoint.Codice;
                case "Est": return Number(cPoint.Est, 3);
                case "Nord": return Number(cPoint.Nord, 3);
                case "Quota": return Number(bGeo ? cPoint.Altitudine : cPoint.Quota, 3);
                case "Latitudine": return GcConvertCoord.DegToDms(cPoint.Latitudine);
                case "Longitudine": return GcConvertCoord.DegToDms(cPoint.Longitudine);
                case "Latitudine (Sessadecimali)": return Number(cPoint.Latitudine, 8);
                case "Longitudine (Sessadecimali)": return Number(cPoint.Longitudine, 8);
            }
            return "";
        }

        private static string Number(double dValue, int nDecimals)
        {
            // Invariant culture, so the decimal mark is always a dot and there is no thousands
            // separator, whatever the user's locale: 12.3456 with 3 decimals gives "12.346".
            return dValue.ToString("F" + nDecimals, CultureInfo.InvariantCulture);
        }
    }
}
