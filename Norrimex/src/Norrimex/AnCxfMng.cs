/*
 * Reads a line-based text file whose sections each start with a keyword line (MAPPA, BORDO, LINEA,
 * DIVIDENTI, TESTO, FIDUCIALE, SIMBOLO, RIFERIMENTO_RASTER) and draws their contents as polylines,
 * lines, text and raster images through Program.LayerMng and Program.PromptMng. Each section
 * handler consumes a fixed or counted number of following lines, so after a handler the reader
 * must sit exactly on the next keyword line; any other line is skipped one at a time. MAPPA sets a
 * scale that later BORDO and TESTO sections apply to text heights, and FIDUCIALE reuses the last
 * height and angle those sections left behind. When reading stops, the drawing is regenerated and
 * zoomed to its extents.
 */
using DalneRex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Norrimex
{
    class AnCxfMng
    {
        /// <summary>
        /// Import del cxf nel disegno
        /// </summary>
        public static bool ImportCxfFile(string csFilePath)
        {
            // A missing file returns false before the drawing is touched; every other path returns
            // true.
            if (!File.Exists(csFilePath)) return false;

            using (var cin = new StreamReader(csFilePath))
            {
                string s;
                // Zero means no MAPPA section has been read yet, so heights are used exactly as
                // read.
                double dScale = 0;
                // These survive from one section to the next: FIDUCIALE draws with whatever height
                // and angle the last BORDO or TESTO stored, or 0 if neither came first.
                double dHeight=0, dEst=0, dNord=0, dScaleT=0;

                while ((s = cin.ReadLine()) != null)
                {
                    // An EOF keyword line ends reading even when more lines follow it.
                    if (s == "EOF") break;
                    //MAPPA
                    if (s == "MAPPA")
                    {
                        // The line right after MAPPA is skipped, and the scale is taken from the
                        // second line.
                        cin.ReadLine();
                        s = cin.ReadLine();
                        dScale = AnUtility.ConvertToDouble(s);
                        continue;
                    }
                    //BORDO
                    if (s == "BORDO"|| s == "BORDO\\")
                    {
                        var lstPoints = new List<AnPoint3d>();

                        // This line picks the layer below: it goes to FABBRICATO if it contains
                        // "+", to STRADA if it contains "STRADA", and otherwise to BORDO, with the
                        // line itself drawn as a label.
                        string TypeName = cin.ReadLine();

                        s = cin.ReadLine();
                        dHeight = AnUtility.ConvertToDouble(s);
                        // The height is divided by 10000 / scale; for example, with a scale of
                        // 2000 the divisor is 5, so a height of 10 becomes 2.
                        if (dScale != 0) dHeight = dHeight / (10000 / dScale);
                        s = cin.ReadLine();
                        dScaleT = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        dEst = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        dNord = AnUtility.ConvertToDouble(s);
                        // The label anchor moves one text height along the angle, which Math.Cos
                        // and Math.Sin take in radians: north gets -cos·h and east gets sin·h. For
                        // example, an angle of 0 with height 2 lowers north by 2 and leaves east
                        // unchanged.
                        double x = -Math.Cos(dScaleT) * dHeight;
                        double y = Math.Sin(dScaleT) * dHeight;
                        dEst += y;
                        dNord += x;

                        // These two lines are read and discarded.
                        cin.ReadLine();
                        cin.ReadLine();
                        s = cin.ReadLine();
                        // lValue is the number of lines skipped next, and lPoints is the total
                        // vertex count of the outer ring plus all its islands.
                        Int64 lValue = (Int64)AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        Int64 lPoints = (Int64)AnUtility.ConvertToDouble(s);

                        for (Int64 i = 0; i < lValue; i++) cin.ReadLine();

                        // Reading stops early at the first later vertex that equals the first one,
                        // so the closing vertex is kept in the list. For example, with lPoints 9
                        // and a ring that closes on its 5th vertex, 4 vertices remain for islands.
                        for (Int64 i = 0; i < lPoints; i++)
                        {
                            s = cin.ReadLine();
                            double Est = AnUtility.ConvertToDouble(s);
                            s = cin.ReadLine();
                            double Nord = AnUtility.ConvertToDouble(s);
                            lstPoints.Add(new AnPoint3d(Est, Nord, 0.0));
                            //Ultimo punto = punto iniziale
                            if (i > 0 && lstPoints[0].X == Est && lstPoints[0].Y == Nord)  break;
                        }
                        // The vertices after the outer ring are its islands, each closed on its
                        // own first vertex.
                        var lstIslands = new List<List<AnPoint3d>>();
                        List<AnPoint3d> lstIsland = null;
                        // The loop starts at the count already read, so the outer ring and the
                        // islands together consume exactly lPoints vertices.
                        for (Int64 i = lstPoints.Count; i < lPoints; i++)
                        {
                            double Est = AnUtility.ConvertToDouble(cin.ReadLine());
                            double Nord = AnUtility.ConvertToDouble(cin.ReadLine());
                            // A null list means the previous island has closed, so the next vertex
                            // starts a new one. A ring still open when the count runs out is kept
                            // and drawn as it stands.
                            if (lstIsland == null) lstIslands.Add(lstIsland = new List<AnPoint3d>());
                            lstIsland.Add(new AnPoint3d(Est, Nord, 0.0));
                            if (lstIsland.Count > 1 && lstIsland[0].X == Est && lstIsland[0].Y == Nord) lstIsland = null;
                        }
                        long lLId;
                        if (TypeName.Contains("+"))
                        {
                            Program.LayerMng.Create("FABBRICATO", 1, out lLId);
                            Program.PromptMng.AddPolyline(lstPoints, "FABBRICATO", false, out double dArea, out long lId, false);
                        }
                        else if (TypeName.Contains("STRADA"))
                        {
                            Program.LayerMng.Create("STRADA", 2, out lLId);
                            Program.PromptMng.AddPolyline(lstPoints, "STRADA", false, out double dArea, out long lId, false);
                        }
                        else
                        {
                            // For a plain boundary, the polygon and its name go on separate
                            // layers: the polygon on BORDO and the text on BORDO_TESTO at the
                            // anchor that was shifted above.
                            Program.LayerMng.Create("BORDO", -1, out lLId);
                            Program.LayerMng.Create("BORDO_TESTO", 4, out lLId);
                            Program.PromptMng.AddPolyline(lstPoints, "BORDO", false, out double dArea, out long lId, false);
                            Program.PromptMng.AddText(TypeName, dEst, dNord, 0.0, dHeight, dScaleT, "BORDO_TESTO", out long lTextId);
                        }
                        // Islands are drawn as rings of their own on the boundary's layer.
                        string csIslandLayer = TypeName.Contains("+") ? "FABBRICATO" : TypeName.Contains("STRADA") ? "STRADA" : "BORDO";
                        // Each island is drawn as its own polyline and is not joined to the outer
                        // ring.
                        foreach (List<AnPoint3d> lstRing in lstIslands)
                            Program.PromptMng.AddPolyline(lstRing, csIslandLayer, false, out double dIslandArea, out long lIslandId, false);
                        continue;
                    }

                    //LINEA
                    if (s == "LINEA\\" || s == "LINEA")
                    {
                        s = cin.ReadLine();
                        // The flag is passed to AddLine unchanged; each pair of consecutive
                        // vertices of the point count gives one segment.
                        int iFlag = (int)AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        // N vertices give N − 1 segments; a count of 1 reads the single vertex and
                        // draws nothing.
                        Int64 lPoints = (Int64)AnUtility.ConvertToDouble(s);

                        Program.LayerMng.Create("LINEA", 7, out long lLId);
                        // The first vertex is read before the loop, so the loop starts at 1.
                        double X1 = 0, Y1 = 0, X2 = 0, Y2 = 0;
                        s = cin.ReadLine();
                        X1 = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        Y1 = AnUtility.ConvertToDouble(s);
                        for (Int64 i = 1; i < lPoints; i++)
                        {
                            s = cin.ReadLine();
                            X2 = AnUtility.ConvertToDouble(s);
                            s = cin.ReadLine();
                            Y2 = AnUtility.ConvertToDouble(s);
                            Program.PromptMng.AddLine(X1, Y1, 0.0, X2, Y2, 0.0, "LINEA", iFlag, "",out long id,false);
                            // Each segment's end point becomes the start of the next one, which
                            // chains the segments into a path.
                            X1 = X2;
                            Y1 = Y2;
                        }
                        continue;
                    }
                    //DIVIDENTI
                    if (s == "DIVIDENTI\\"|| s == "DIVIDENTI")
                    {
                        var lstPoints = new List<AnPoint3d>();
                        s = cin.ReadLine();
                        Int64 lPoints = (Int64)AnUtility.ConvertToDouble(s);
                        // Unlike BORDO, this loop doesn't check for a closing vertex, so every
                        // counted vertex goes into one open polyline.
                        for (Int64 i = 0; i < lPoints; i++)
                        {
                            s = cin.ReadLine();
                            double Est = AnUtility.ConvertToDouble(s);
                            s = cin.ReadLine();
                            double Nord = AnUtility.ConvertToDouble(s);
                            lstPoints.Add(new AnPoint3d(Est, Nord, 0.0));
                        }

                        Program.LayerMng.Create("DIVIDENTI", 7, out long lLId);
                        Program.PromptMng.AddPolyline(lstPoints, "DIVIDENTI", false, out double dArea, out long lId, false);
                        continue;
                    }

                    //TESTO
                    if (s == "TESTO" || s == "TESTO\\")
                    {
                        string szLabel = cin.ReadLine();
                        // TrimEnd(null) removes trailing whitespace from the label.
                        szLabel = szLabel.TrimEnd(null);

                        s = cin.ReadLine();
                        dHeight = AnUtility.ConvertToDouble(s);
                        // The same MAPPA scaling as BORDO applies; the result also stays in
                        // dHeight for later FIDUCIALE sections.
                        if (dScale != 0) dHeight = dHeight / (10000 / dScale);
                        s = cin.ReadLine();
                        dScaleT = AnUtility.ConvertToDouble(s);

                        s = cin.ReadLine();
                        double Est = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double Nord = AnUtility.ConvertToDouble(s);

                        // The anchor is shifted by the same height-and-angle offset as a BORDO
                        // label.
                        double x = -Math.Cos(dScaleT) * dHeight;
                        double y = Math.Sin(dScaleT) * dHeight;
                        Est += y;
                        Nord += x;

                        Program.LayerMng.Create("TESTO", 7, out long lLId);
                        Program.PromptMng.AddText(szLabel, Est, Nord, 0.0, dHeight, dScaleT, "TESTO", out long lTextId);
                        continue;
                    }

                    //FIDUCIALE
                    if (s== "FIDUCIALE" || s== "FIDUCIALE\\")
                    {
                        string szLabel = cin.ReadLine();
                        szLabel = szLabel.TrimEnd(null);
                        // One line between the label and the coordinates is skipped.
                        cin.ReadLine();
                        double Est = AnUtility.ConvertToDouble(cin.ReadLine());
                        double Nord = AnUtility.ConvertToDouble(cin.ReadLine());

                        // Two lines after the coordinates are skipped so that the next read lands
                        // on a keyword.
                        cin.ReadLine();
                        cin.ReadLine();

                        Program.LayerMng.Create("FIDUCIALE", 3, out long lLId);
                        // The height and angle come from the shared variables and are not read
                        // from this section.
                        Program.PromptMng.AddText(szLabel, Est, Nord, 0.0, dHeight, dScaleT, "FIDUCIALE", out long lTextId);
                        continue;
                    }

                    //SIMBOLO
                    if (s == "SIMBOLO" || s == "SIMBOLO\\")
                    {
                        // A SIMBOLO section is only consumed: its four lines are skipped and
                        // nothing is drawn.
                        for (Int64 i = 0; i < 4; i++) cin.ReadLine();
                        continue;
                    }
                    //RIFERIMENTO_RASTER
                    if (s == "RIFERIMENTO_RASTER")
                    {
                        // This keyword is matched only without a trailing backslash, and nine
                        // lines follow it: a path and then eight numbers.
                        string szRasterPath = cin.ReadLine();
                        s = cin.ReadLine();
                        double dX = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dY = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dRotation = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dScale1 = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dScale2 = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dHeigth = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dpX = AnUtility.ConvertToDouble(s);
                        s = cin.ReadLine();
                        double dpY = AnUtility.ConvertToDouble(s);
                        AnPoint3d pt = new AnPoint3d(dX, dY, 0.0);

                        Program.LayerMng.Create("RIFERIMENTO_RASTER", 7, out long lLId);
                        // The orientation is applied only when the image was inserted and its id
                        // is known.
                        if (Program.PromptMng.InsertRasterImage(szRasterPath, pt, "RIFERIMENTO_RASTER", 1, 1, out long lIdR, false))
                        {

                            Program.PromptMng.SetImageOrientation(lIdR, dX, dY, dRotation, dScale1, dScale2, dHeigth);
                        }
                       
                        continue;
                    }
                }
            }
            // This is reached on an EOF keyword or at the end of the stream, after all sections
            // have been drawn.
            Program.PromptMng.Regen();
            Program.PromptMng.ZoomExtents();
            return true;
        }

    }
}
