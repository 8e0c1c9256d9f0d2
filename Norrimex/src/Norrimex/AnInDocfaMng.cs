/*
 * Measures and exports the room outlines of a building plan, with one drawing layer per room
 * class. GetPoligoni reads the lightweight polylines of a layer with their areas, and
 * GetDatiMetrici sums them class by class; the message, text-file and export commands build on
 * those two. DrawPoligono adds outlines from picked points, NavigaImmobili steps through every
 * outline across calls, and SelectFolderDest remembers the output folder for the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// InDocfa (building plans): room outlines drawn on one layer per room class (A, A1, A2, B,
    /// C..G), their areas and counts, the title block and the export of the metric data.
    /// </summary>
    public static class AnInDocfaMng
    {
        /// <summary>
        /// Layer names of the room classes; removing the DOCFA_POLIGONI_ prefix gives the class
        /// letter written in the reports.
        /// </summary>
        public const string LayerDocfaPoligoniA = "DOCFA_POLIGONI_A";
        public const string LayerDocfaPoligoniA1 = "DOCFA_POLIGONI_A1";
        public const string LayerDocfaPoligoniA2 = "DOCFA_POLIGONI_A2";
        public const string LayerDocfaPoligoniB = "DOCFA_POLIGONI_B";
        public const string LayerDocfaPoligoniC = "DOCFA_POLIGONI_C";
        public const string LayerDocfaPoligoniD = "DOCFA_POLIGONI_D";
        public const string LayerDocfaPoligoniE = "DOCFA_POLIGONI_E";
        public const string LayerDocfaPoligoniF = "DOCFA_POLIGONI_F";
        public const string LayerDocfaPoligoniG = "DOCFA_POLIGONI_G";
        /// <summary>
        /// One colour index per class, matched to the layers above by the letter in its name.
        /// </summary>
        public const short ColorIndexPoligoniA = 1;
        public const short ColorIndexPoligoniA1 = 2;
        public const short ColorIndexPoligoniA2 = 3;
        public const short ColorIndexPoligoniB = 4;
        public const short ColorIndexPoligoniC = 5;
        public const short ColorIndexPoligoniD = 6;
        public const short ColorIndexPoligoniE = 30;
        public const short ColorIndexPoligoniF = 40;
        public const short ColorIndexPoligoniG = 8;

        /// <summary>
        /// This order fixes the order of the report lines, of the export rows and of the
        /// NavigaImmobili walk.
        /// </summary>
        static readonly string[] s_cLayers = { LayerDocfaPoligoniA, LayerDocfaPoligoniA1, LayerDocfaPoligoniA2, LayerDocfaPoligoniB,
            LayerDocfaPoligoniC, LayerDocfaPoligoniD, LayerDocfaPoligoniE, LayerDocfaPoligoniF, LayerDocfaPoligoniG };

        /// <summary>
        /// Output folder kept for the rest of the session once chosen; see SelectFolderDest.
        /// </summary>
        static string s_csFolderDest = "";
        /// <summary>
        /// Index of the next outline NavigaImmobili zooms to; it survives between calls and is
        /// wrapped before use.
        /// </summary>
        static int s_nNavIndex;

        /// <summary>The room outlines of a layer with their areas.</summary>
        static List<KeyValuePair<long, double>> GetPoligoni(string csLayer)
        {
            List<KeyValuePair<long, double>> cList = new List<KeyValuePair<long, double>>();
            List<long> cIds;
            // A layer whose entities cannot be listed gives an empty list, so its class reports
            // zero rooms.
            if (!Program.LayerMng.GetEntitiesArrayFromLayer(csLayer, "LWPOLYLINE", out cIds))
                return cList;
            foreach (long nId in cIds)
            {
                List<AnPoint3d> cPoints;
                double dArea;
                // Outlines whose points cannot be read are skipped; the absolute value keeps an
                // area returned as negative from lowering the class sums.
                if (Program.PromptMng.GetPoints3DFromPolylineId(nId, out cPoints, out dArea))
                    cList.Add(new KeyValuePair<long, double>(nId, Math.Abs(dArea)));
            }
            return cList;
        }

        /// <summary>Each class: rooms, total area (m²), one line a class.</summary>
        static List<string> GetDatiMetrici()
        {
            List<string> cLines = new List<string>();
            double dTot = 0.0;
            foreach (string csLayer in s_cLayers)
            {
                double dSum = 0.0;
                List<KeyValuePair<long, double>> cPoly = GetPoligoni(csLayer);
                foreach (KeyValuePair<long, double> cItem in cPoly)
                    dSum += cItem.Value;
                dTot += dSum;
                // For example, two outlines of 20.25 and 15.25 m² on DOCFA_POLIGONI_A1 give "A1: 2
                // vani, 35.50 m²"; the decimal separator follows the current culture.
                cLines.Add(csLayer.Replace("DOCFA_POLIGONI_", "") + ": " + cPoly.Count + " vani, " + dSum.ToString("f2") + " m²");
            }
            // The total stays last, which SuperficieUtile relies on when it shows only the final
            // line.
            cLines.Add("Totale: " + dTot.ToString("f2") + " m²");
            return cLines;
        }

        /// <summary>
        /// Draws a room outline on the class layer from the points picked until the pick is
        /// ended, and writes its area.
        /// </summary>
        public static void DrawPoligono(string csLayer, short nColorIndex)
        {
            long nLayerId;
            Program.LayerMng.Create(csLayer, nColorIndex, out nLayerId);
            List<AnPoint3d> cPoints = new List<AnPoint3d>();
            AnPoint3d cPoint;
            // Picks continue while SelectPoint returns 0; from the second pick on, the last point
            // is passed along with the flag set to true.
            while (Program.PromptMng.SelectPoint(LanguageRes.Language.msgSelPoint, cPoints.Count > 0, cPoints.Count > 0 ? cPoints[cPoints.Count - 1] : null, out cPoint) == 0)
                cPoints.Add(cPoint);
            // Fewer than three points enclose no area, so nothing is drawn, though the layer
            // created above stays.
            if (cPoints.Count < 3)
                return;
            double dArea;
            long nId;
            Program.PromptMng.AddPolyline(cPoints, csLayer, true, true, nColorIndex, out dArea, out nId);
            Program.PromptMng.EditorWriteMessage(dArea.ToString("f2") + " m²");
        }

        public static void SuperficieUtile()
        {
            List<string> cLines = GetDatiMetrici();
            // Only the grand total, not the per-class lines.
            Program.MessageBox(cLines[cLines.Count - 1]);
        }

        public static void InfoVani()
        {
            Program.MessageBox(string.Join(Environment.NewLine, GetDatiMetrici()));
        }

        /// <summary>Writes the metric data to DatiMetrici.txt in the destination folder and opens it.</summary>
        public static void DatiMetrici()
        {
            string csFolder;
            if (!SelectFolderDest(out csFolder))
                return;
            string csFile = Path.Combine(csFolder, "DatiMetrici.txt");
            // The file is rewritten on each call and then opened.
            File.WriteAllLines(csFile, GetDatiMetrici(), Encoding.UTF8);
            AnUtility.ProcessStart(csFile, "", true);
        }

        /// <summary>The plan's room outlines, one line each (class;area;vertices x,y), to Planimetria.txt.</summary>
        public static void ExportPlan()
        {
            string csFolder;
            if (!SelectFolderDest(out csFolder))
                return;
            List<string> cLines = new List<string>();
            foreach (string csLayer in s_cLayers)
            {
                foreach (KeyValuePair<long, double> cItem in GetPoligoni(csLayer))
                {
                    List<AnPoint3d> cPoints;
                    double dArea;
                    // The points are read again by id because GetPoligoni keeps only the id and
                    // the area.
                    Program.PromptMng.GetPoints3DFromPolylineId(cItem.Key, out cPoints, out dArea);
                    // For example, a 4 by 3 room of class B gives
                    // "B;12.00;0.000,0.000;4.000,0.000;4.000,3.000;0.000,3.000".
                    StringBuilder cLine = new StringBuilder(csLayer.Replace("DOCFA_POLIGONI_", "") + ";" + cItem.Value.ToString("f2"));
                    foreach (AnPoint3d cPt in cPoints)
                        cLine.Append(";" + cPt.X.ToString("f3") + "," + cPt.Y.ToString("f3"));
                    cLines.Add(cLine.ToString());
                }
            }
            // Unlike DatiMetrici, the file is written but not opened.
            File.WriteAllLines(Path.Combine(csFolder, "Planimetria.txt"), cLines, Encoding.UTF8);
        }

        /// <summary>Zooms to the next room outline (all classes in turn).</summary>
        public static void NavigaImmobili()
        {
            List<long> cAll = new List<long>();
            foreach (string csLayer in s_cLayers)
                foreach (KeyValuePair<long, double> cItem in GetPoligoni(csLayer))
                    cAll.Add(cItem.Key);
            if (cAll.Count == 0)
                return;
            // The modulo wraps the index when outlines were removed since the last call: with
            // three outlines left and an index of 5, the zoom goes to the outline at 2.
            s_nNavIndex = s_nNavIndex % cAll.Count;
            List<AnPoint3d> cPoints;
            double dArea;
            // Post-increment, so the next call moves on to the following outline.
            Program.PromptMng.GetPoints3DFromPolylineId(cAll[s_nNavIndex++], out cPoints, out dArea);
            AnPoint3d cBary = AnUtility.GetBaricentro(cPoints);
            Program.PromptMng.ZoomCenter(cBary.X, cBary.Y, 10);
        }

        /// <summary>Inserts the title block (Modelli\Cartiglio.dwg) at a picked point.</summary>
        public static void InsertCartiglio()
        {
            AnBlockMng.AddBlock(AnCommon.ModelliFolderPath + "\\Cartiglio.dwg");
        }

        /// <summary>The folder the InDocfa files are written to, asked once per session.</summary>
        public static bool SelectFolderDest(out string csFolder)
        {
            // The dialog appears while no existing folder is stored, including when the remembered
            // folder has been removed since.
            if (!Directory.Exists(s_csFolderDest))
            {
                System.Windows.Forms.FolderBrowserDialog cDlg = new System.Windows.Forms.FolderBrowserDialog();
                if (cDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // On cancel the stored folder is left as it was and the callers write nothing.
                    csFolder = "";
                    return false;
                }
                s_csFolderDest = cDlg.SelectedPath;
            }
            csFolder = s_csFolderDest;
            return true;
        }
    }
}
