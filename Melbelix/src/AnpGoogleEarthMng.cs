/*
 * Captures a patch of Google Earth terrain as a grid of sampled points and records it for later
 * use. InportGoogleSurface drives an embedded web page through script calls: it flattens the
 * terrain, waits for streaming, measures the ground width between two bottom corners, samples an
 * (n+1) by (n+1) grid, can save a screenshot, gets elevations from a web service or from the
 * shared Program.GoogleEarthImpDlg, and writes everything to a temporary XML file.
 * ImportSurfaceFromGoogleEarth samples a similar grid through the COM interface and converts each
 * point to a local frame. The remaining helpers parse coordinate strings and copy screen pixels
 * into bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Melbelix.Class;
using EARTHLib;

namespace Melbelix
{
    class AnpGoogleEarthMng
    {
        /// <summary>
        /// numCampioni is the number of grid intervals per side, dElevation scales every fetched
        /// height, and nLeft/nTop are the screen position used for the screenshot. Returns without
        /// saving any XML when the document is missing, the transform cannot be created, zoom-out
        /// fails or the elevation service returns unusable data.
        /// </summary>
        public void InportGoogleSurface(int numCampioni, bool bImportImage, bool bTriangle,
            HtmlDocument cWebDocument, int nWidth, int nHeight, int nLocationX, int nLocationY,
            IntPtr cWbHandle,
            Control cWebCtrl,
            int nLeft, int nTop, double dElevation, bool bUseService)
        {
            if (cWebDocument == null)
            {
                MessageBox.Show("Google non trovato!");
                return;
            }

            // The terrain is flattened before the corners are read so that screen positions hit
            // ground at near-zero height; elevation is restored to 1 before the grid is sampled.
            Program.GoogleEarthImpDlg.TerrainElevation(0.001);

            double dContropartaValue = 0;
            // Busy-waits on the page until streaming reports exactly 100, so the corner queries
            // run on fully loaded imagery; the loop does not exit while the value stays below 100.
            do
            {
                dContropartaValue = Convert.ToDouble(cWebDocument.InvokeScript("GetStreamingPercent"));
            } while (dContropartaValue != 100);

            XmlDocument xDoc = new XmlDocument();
            XmlDeclaration xmldecl = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement root = xDoc.CreateElement("GOOGLEIMPORT");
            xDoc.InsertBefore(xmldecl, xDoc.DocumentElement);
            xDoc.AppendChild(root);
            root.SetAttribute("import", "OK");

            System.Threading.Thread.Sleep(500);
            Application.DoEvents();

            double dLeftBottomLatitude = 0;
            double dLeftBottomLongitude = 0;
            double dLeftBottomAltitude = 0;

            double dRightBottomLatitude = 0;
            double dRightBottomLongitude = 0;
            double dRightBottomAltitude = 0;

            object[] oArgs;
            string csCoordinate;

            AnpWgsTrasf cConvert;

            // Screen coordinates for this script run from 0 to 1, so (0,1) and (1,1) are the two
            // bottom corners of the view whose separation gives the ground width.
            oArgs = new object[2];
            oArgs[0] = 0;
            oArgs[1] = 1;
            csCoordinate = cWebDocument.InvokeScript("GetPointOnTerrainFromScreenCoordsNoQuota", oArgs).ToString();
            GetLatLongAlt(csCoordinate, out dLeftBottomLatitude, out dLeftBottomLongitude, out dLeftBottomAltitude);

            oArgs = new object[2];
            oArgs[0] = 1;
            oArgs[1] = 1;
            csCoordinate = cWebDocument.InvokeScript("GetPointOnTerrainFromScreenCoordsNoQuota", oArgs).ToString();
            GetLatLongAlt(csCoordinate, out dRightBottomLatitude, out dRightBottomLongitude, out dRightBottomAltitude);

            double dCartLeftBottomX = 0.0;
            double dCartLeftBottomY = 0.0;
            double dCartLeftBottomZ = 0.0;

            double dCartRightBottomX = 0.0;
            double dCartRightBottomY = 0.0;
            double dCartRightBottomZ = 0.0;

            // Both corners are converted at height 0, so dDist is the straight-line ground
            // distance across the bottom edge.
            AnConvertAngle.ConvertWGS84ToCartesiane(AnUtil.GetRadianti(dLeftBottomLongitude), AnUtil.GetRadianti(dLeftBottomLatitude), 0,
                                                    out dCartLeftBottomX, out dCartLeftBottomY, out dCartLeftBottomZ);

            AnConvertAngle.ConvertWGS84ToCartesiane(AnUtil.GetRadianti(dRightBottomLongitude), AnUtil.GetRadianti(dRightBottomLatitude), 0,
                                                    out dCartRightBottomX, out dCartRightBottomY, out dCartRightBottomZ);

            double dDist = Math.Sqrt(Math.Pow(dCartLeftBottomX - dCartRightBottomX, 2) +
                                     Math.Pow(dCartLeftBottomY - dCartRightBottomY, 2) +
                                     Math.Pow(dCartLeftBottomZ - dCartRightBottomZ, 2));

            int width = nWidth;
            int height = nHeight;

            // dPixelDist is pixels per ground unit, dPixelDistHeight the ground span of the view
            // height, and dXDist equals dDist. For example, width 800, height 600 and dDist 2000
            // give 0.4 pixels per unit, a height span of 1500 and dXDist 2000.
            double dPixelDist = (double)width / dDist;
            double dPixelDistHeight = (double)height / dPixelDist;
            double dXDist = (double)width / dPixelDist;

            cConvert = new AnpWgsTrasf();
            // Any nonzero result from Create aborts the import before any file is written.
            if (cConvert.Create(AnUtil.GetRadianti(dLeftBottomLatitude), AnUtil.GetRadianti(dLeftBottomLongitude), AnUtil.GetRadianti(dRightBottomLatitude), AnUtil.GetRadianti(dRightBottomLongitude),
                                0, 0, dXDist, 0, 0, 0) != 0)
                return;

            int numberOfRows = numCampioni;
            int numberOfColumns = numCampioni;
            double minScreenX = 0;
            double maxScreenY = 1;
            double maxScreenX = 1;
            // With minimum 0 and maximum 1, each step is 1/numCampioni of the view; numCampioni 4
            // gives steps of 0.25 and 5 samples per side.
            double screenXInterval = (maxScreenX - minScreenX) / numberOfColumns;
            double screenYInterval = (maxScreenX - minScreenX) / numberOfRows;
            double dScreenX = 0;
            double dScreenY = 0;

            // Each section node is prepended, so the saved root lists TRIANGLE, POINTS and IMAGE
            // in that order, the reverse of creation.
            XmlElement cImageNode = xDoc.CreateElement("IMAGE");
            xDoc.DocumentElement.PrependChild(cImageNode);
            if (bImportImage)
            {
                int nIdImage = AnCommon.GetImageGoogleId();
                // The id from GetImageGoogleId keeps file names distinct; the sleep before capture
                // gives the view time to redraw.
                string filename = AnCommon.LocalFolderPathGEImage + "\\AN_GOOGLE_EARTH_IMG_" + nIdImage + ".jpg";

                System.Threading.Thread.Sleep(1000);
                SaveAsBitmap(cWebCtrl, filename, nLeft, nTop);

                cImageNode.SetAttribute("import", "OK");
                cImageNode.SetAttribute("nWidth", nWidth.ToString());
                cImageNode.SetAttribute("nHeight", nHeight.ToString());
                cImageNode.SetAttribute("nLocationX", nLocationX.ToString());
                cImageNode.SetAttribute("nLocationY", nLocationY.ToString());
                cImageNode.SetAttribute("dXDist", dXDist.ToString());
                XmlText value = xDoc.CreateTextNode(filename);
                cImageNode.AppendChild(value);
            }
            else
            {
                cImageNode.SetAttribute("import", "NO");
            }
            System.Threading.Thread.Sleep(1500);

            Program.GoogleEarthImpDlg.TerrainElevation(1);

            XmlElement pointsNode = xDoc.CreateElement("POINTS");
            xDoc.DocumentElement.PrependChild(pointsNode);

            List<AnPoint> aPoints = new List<AnPoint>();
            List<double> dSuedo3d_x = new List<double>();
            List<double> dSuedo3d_y = new List<double>();
            List<double> dSuedo3d_z = new List<double>();

            // Rows run from i = numCampioni down to 0, so screen Y goes from 0 to 1 and (n+1)²
            // points are produced row by row. With n = 2 the order is Y 0, 0.5 and 1, each with X
            // 0, 0.5 and 1.
            for (int i = numberOfRows; i >= 0; --i)
            {
                dScreenY = maxScreenY - i * screenYInterval;
                for (int j = 0; j <= numberOfColumns; ++j)
                {
                    dScreenX = minScreenX + j * screenXInterval;

                    oArgs = new object[2];
                    oArgs[0] = dScreenX;
                    oArgs[1] = dScreenY;
                    csCoordinate = cWebDocument.InvokeScript("GetPointOnTerrainFromScreenCoordsNoQuota", oArgs).ToString();

                    double dLatitude;
                    double dLongitude;
                    double dAltitude;
                    GetLatLongAlt(csCoordinate, out dLatitude, out dLongitude, out dAltitude);

                    double dCAD2Suedo3D_x = 0.0, dCAD2Suedo3D_y = 0.0;

                    // Local X grows with screen X up to dXDist, while local Y is flipped: screen Y
                    // 0 maps to dPixelDistHeight and screen Y 1 maps to 0, so the drawing's Y axis
                    // points upward.
                    dCAD2Suedo3D_x = dXDist * dScreenX;
                    dCAD2Suedo3D_y = dPixelDistHeight - dPixelDistHeight * dScreenY;

                    dSuedo3d_x.Add(dCAD2Suedo3D_x);
                    dSuedo3d_y.Add(dCAD2Suedo3D_y);

                    AnPoint cPoint = new AnPoint();
                    aPoints.Add(cPoint);

                    cPoint.X = dCAD2Suedo3D_x;
                    cPoint.Y = dCAD2Suedo3D_y;

                    cPoint.Latitude = dLatitude;
                    cPoint.Longitude = dLongitude;

                    // Only the four grid corners get a tag in Commento; it is later written as the
                    // Rectangle attribute of the point.
                    if (i == numberOfRows && j == 0)
                        cPoint.Commento = "TL";
                    else if (i == numberOfColumns && j == numberOfColumns)
                        cPoint.Commento = "TR";
                    else if (i == 0 && j == 0)
                        cPoint.Commento = "BL";
                    else if (i == 0 && j == numberOfColumns)
                        cPoint.Commento = "BR";
                }
            }

            // Indices 0 and numCampioni are the first and last samples of the first row, so the
            // width spans dXDist.
            double dWidthAcquired = dSuedo3d_x[numCampioni] - dSuedo3d_x[0];
            double dHeightAcquired = dSuedo3d_y[numCampioni] - dSuedo3d_y[0];

            // A failed zoom-out ends the method without saving the XML.
            bool bZoomOut = Program.GoogleEarthImpDlg.ZoomOut();
            if (!bZoomOut)
                return;

            Program.GoogleEarthImpDlg.SetTerrain();

            do
            {
                dContropartaValue = Convert.ToDouble(cWebDocument.InvokeScript("GetStreamingPercent"));
            } while (dContropartaValue != 100);

            // The success message appears before elevations are fetched and the file is saved, and
            // those later steps can still abort.
            MessageBox.Show("Import successfull!");

            #region Elevation Service
            if (bUseService)
            {
                int nServicesError = 0;
                int status;
                AnElevationHelper data = new AnElevationHelper();
                List<ElevationProfileExt> ServicePointArray = null;

                List<AnPoint> cListAppoggio = new List<AnPoint>();
                string responseString = string.Empty;

                foreach (AnPoint point in aPoints)
                {
                    cListAppoggio.Add(point);
                }

                // Status 0, 0x259 and 0x25A pass silently; any other status shows the service
                // response text, and processing continues either way.
                status = data.GetElevationByService(aPoints, out ServicePointArray, out responseString);

                switch (status)
                {
                    case 0:
                        break;
                    case 0x25A:
                        break;
                    default:
                        if (status != 0x259)
                        {
                            nServicesError++;
                            MessageBox.Show(responseString);
                        }
                        break;
                }

                int nCheckForMapQuest = 0;
                int nMQCount = 0;
                double preValue = 0.0;

                foreach (ElevationProfileExt data2 in ServicePointArray)
                {
                    nCheckForMapQuest++;
                    AnPoint point = data2.Point;
                    double elevData = data2.ElevationProfile.height;
                    
                    // -32768 marks a sample with no height. If it is the first sample the import
                    // aborts; otherwise the previous sample's height is reused and counted as a
                    // substitute.
                    if (elevData == -32768)
                    {
                        int _nCheckForMapQuest = 1;
                        if (_nCheckForMapQuest == nCheckForMapQuest)
                        {
                            MessageBox.Show("You can not use MapQuest for these values of latitude and longitude");
                            return;
                        }
                        elevData = preValue;
                        nMQCount++;
                    }
                    int nZero = 0;
                    // The limit is 10% of the sample count, rounded down: with 50 samples the
                    // sixth substitute aborts the import, and with fewer than 10 samples any
                    // substitute does.
                    double mqPerc = Math.Abs(0.1 * (double)ServicePointArray.Count);
                    nZero = (Int32)mqPerc;

                    if (nMQCount > nZero)
                    {
                        MessageBox.Show("You can not use MapQuest for these values of latitude and longitude");
                        return;
                    }
                    preValue = elevData;
                    // The stored Z and the written Z attribute are both the raw height times
                    // dElevation.
                    point.Z = dElevation * elevData;
                    dSuedo3d_z.Add(point.Z);

                    XmlElement pointNode = xDoc.CreateElement("POINT");
                    pointsNode.AppendChild(pointNode);
                    // Doubles are written with ToString(), so the current culture decides the
                    // decimal separator in the XML.
                    pointNode.SetAttribute("X", point.X.ToString());
                    pointNode.SetAttribute("Y", point.Y.ToString());
                    pointNode.SetAttribute("Z", (dElevation * elevData).ToString());
                    pointNode.SetAttribute("Latitude", point.Latitude.ToString());
                    pointNode.SetAttribute("Longitude", point.Longitude.ToString());
                    if (!string.IsNullOrEmpty(point.Commento))
                        pointNode.SetAttribute("Rectangle", point.Commento);
                }
            }
            else
            {
                for (int i = 0; i < aPoints.Count; ++i)
                {
                    AnPoint cPoint = aPoints[i];
                    // Without the service, each height is asked of the shared dialog by latitude
                    // and longitude, one call per grid point.
                    double dPointElevation = Program.GoogleEarthImpDlg.GetElevation(cPoint.Latitude, cPoint.Longitude);
                    cPoint.Z = dPointElevation * dElevation;

                    aPoints[i] = cPoint;

                    dSuedo3d_z.Add(cPoint.Z);

                    XmlElement pointNode = xDoc.CreateElement("POINT");
                    pointsNode.AppendChild(pointNode);
                    pointNode.SetAttribute("X", cPoint.X.ToString());
                    pointNode.SetAttribute("Y", cPoint.Y.ToString());
                    pointNode.SetAttribute("Z", (dElevation * dPointElevation).ToString());
                    pointNode.SetAttribute("Latitude", cPoint.Latitude.ToString());
                    pointNode.SetAttribute("Longitude", cPoint.Longitude.ToString());
                    if (!string.IsNullOrEmpty(cPoint.Commento))
                        pointNode.SetAttribute("Rectangle", cPoint.Commento);
                }
            }
            #endregion

            // The TRIANGLE node only records the bTriangle choice as OK or NO.
            XmlElement triangle = xDoc.CreateElement("TRIANGLE");
            xDoc.DocumentElement.PrependChild(triangle);
            if (bTriangle)
            {
                triangle.SetAttribute("import", "OK");
            }
            else
            {
                triangle.SetAttribute("import", "NO");

            }

            var fileName = AnCommon.FileXmlImportTmpPath;

            // The fixed temporary path is overwritten on each import.
            xDoc.Save(fileName);
        }

        private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            
        }

        /// <summary>
        /// Estrae latitudine, longitudine ed altitudine dalla stringa restituita da GoogleEarth
        /// </summary>
        private void GetLatLongAlt(string csCoordinate, out double dLatitude, out double dLong, out double dAltitude)
        {
            // Expects "lat|long|alt", so "45.1|9.2|120" yields 45.1, 9.2 and 120; any string
            // without exactly three parts leaves all three outputs at 0.
            dLatitude = 0;
            dLong = 0;
            dAltitude = 0;
            string[] values = csCoordinate.Split(new char[] { '|' });
            if (values.Length != 3)
                return;
            dLatitude = AnCommon.ConvertToDouble(values[0]);
            dLong = AnCommon.ConvertToDouble(values[1]);
            dAltitude = AnCommon.ConvertToDouble(values[2]);
        }



        /// <summary>
        /// Copies screen pixels starting at (nLeft, nTop) with the size of the control's bounds, so
        /// whatever is visible on screen there is captured, and saves them as JPEG; the bitmap and
        /// graphics objects are disposed afterwards.
        /// </summary>
        public static void SaveAsBitmap(Control control, string fileName, int nLeft, int nTop)
        {
            Rectangle rec = control.Bounds;
            using (Bitmap bitmap = new Bitmap(rec.Width,rec.Height))
            {
                using (var gfx = Graphics.FromImage(bitmap))
                {
                    gfx.CopyFromScreen(new Point(nLeft, nTop), Point.Empty, rec.Size);
                }
                bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        public Bitmap takeSnapshot(IntPtr wndHWND, int x, int y, int width, int height)
        {
            // The window DC must be released and the memory DC and bitmap deleted on every exit
            // path, including the early null return.
            IntPtr hdcWindow = USER32.GetDC(wndHWND);

            IntPtr hDCMem = GDI32.CreateCompatibleDC(hdcWindow);          
            IntPtr hBitmap = GDI32.CreateCompatibleBitmap(hdcWindow, width, height);

            if (hBitmap == IntPtr.Zero)
            {
                USER32.ReleaseDC(wndHWND, hdcWindow);
                GDI32.DeleteDC(hDCMem);
                return null;
            }

            IntPtr hOld = GDI32.SelectObject(hDCMem, hBitmap);
            GDI32.BitBlt(hDCMem, 0, 0, width, height,hdcWindow, x, y, (int)CopyPixelOperation.SourceCopy);
            // The previous object is selected back before FromHbitmap, which makes its own copy,
            // so the GDI bitmap can be deleted right after.
            GDI32.SelectObject(hDCMem, hOld);
            
            Bitmap ret = System.Drawing.Image.FromHbitmap(hBitmap);

            USER32.ReleaseDC(wndHWND, hdcWindow);
            GDI32.DeleteDC(hDCMem);
            GDI32.DeleteObject(hBitmap);
            return ret;
        }

        /// <summary>
        /// Sets the vertical exaggeration to 0.001 while sampling, in the same way the web-page
        /// path flattens the terrain.
        /// </summary>
        public void ImportSurfaceFromGoogleEarth(IApplicationGE pGEI, int nCampioni, bool bInportImage, bool bTriangle)
        {
            IApplicationGE lGEI = pGEI;
            double _zerozeroImp = lGEI.ElevationExaggeration;
            lGEI.ElevationExaggeration = 0.001; // Vertical Exaggeration 

            double prcContoparte;
            // Busy-waits until streaming reaches at least 90 percent, a looser threshold than the
            // exact 100 used by the web-page path.
            do
            {
                prcContoparte = (double)lGEI.StreamingProgressPercentage;
            } while (prcContoparte < 90.0);

            double dLeftBottomLatitude = 0;
            double dLeftBottomLongitude = 0;
            double dLeftBottomAltitude = 0;

            double dRightBottomLatitude = 0;
            double dRightBottomLongitude = 0;
            double dRightBottomAltitude = 0;

            RECT _r = new RECT();
            // The render window size in pixels stands in for the view width and height used in the
            // ratios below.
            IntPtr _scrHwnd = new IntPtr(lGEI.GetRenderHwnd());
            _r.top = _r.left = _r.right = _r.bottom = 0;
            USER32.GetWindowRect(_scrHwnd, ref _r);
            int _sw = _r.right - _r.left;
            int _sh = _r.bottom - _r.top;

            // This interface takes screen coordinates from -1 to 1, so (-1,-1) and (1,-1) are the
            // bottom-left and bottom-right corners.
            PointOnTerrainGE pGT = lGEI.GetPointOnTerrainFromScreenCoords(-1, -1);
            dLeftBottomLatitude = pGT.Latitude;
            dLeftBottomLongitude = pGT.Longitude;
            dLeftBottomAltitude = pGT.Altitude;

            PointOnTerrainGE pGTr = lGEI.GetPointOnTerrainFromScreenCoords(1, -1);
            dRightBottomLatitude = pGTr.Latitude;
            dRightBottomLongitude = pGTr.Longitude;
            dRightBottomAltitude = pGTr.Altitude;
            double dCartLeftBottomX = 0.0;
            double dCartLeftBottomY = 0.0;
            double dCartLeftBottomZ = 0.0;

            double dCartRightBottomX = 0.0;
            double dCartRightBottomY = 0.0;
            double dCartRightBottomZ = 0.0;

            // Unlike the web-page path, the corner altitudes are included in the Cartesian
            // conversion and in the transform.
            AnConvertAngle.ConvertWGS84ToCartesiane(AnUtil.GetRadianti(dLeftBottomLongitude), AnUtil.GetRadianti(dLeftBottomLatitude), dLeftBottomAltitude,
                                                    out dCartLeftBottomX, out dCartLeftBottomY, out dCartLeftBottomZ);

            AnConvertAngle.ConvertWGS84ToCartesiane(AnUtil.GetRadianti(dRightBottomLongitude), AnUtil.GetRadianti(dRightBottomLatitude), dRightBottomAltitude,
                                                    out dCartRightBottomX, out dCartRightBottomY, out dCartRightBottomZ);

            double dDist = Math.Sqrt(Math.Pow(dCartLeftBottomX - dCartRightBottomX, 2) +
                                     Math.Pow(dCartLeftBottomY - dCartRightBottomY, 2) +
                                     Math.Pow(dCartLeftBottomZ - dCartRightBottomZ, 2));

            int width = _sw;
            int height = _sh;

            double dPixelDist = (double)width / dDist;
            double dPixelDistHeight = (double)height / dPixelDist;
            double dXDist = (double)width / dPixelDist;


            AnpWgsTrasf cConvert = new AnpWgsTrasf();
            if (cConvert.Create(AnUtil.GetRadianti(dLeftBottomLatitude), AnUtil.GetRadianti(dLeftBottomLongitude), AnUtil.GetRadianti(dRightBottomLatitude), AnUtil.GetRadianti(dRightBottomLongitude),
                                0, 0, dXDist, 0, dLeftBottomAltitude, dRightBottomAltitude) != 0)
                return;

            int numberOfRows = nCampioni;
            int numberOfColumns = nCampioni;
            // The full -1 to 1 range gives steps of 2/nCampioni; nCampioni 4 samples at -1, -0.5,
            // 0, 0.5 and 1.
            double minScreenX = -1;
            double minScreenY = -1;
            double maxScreenX = 1;
            double maxScreenY = 1;
            double screenXInterval = (maxScreenX - minScreenX) / numberOfColumns;
            double screenYInterval = (maxScreenY - minScreenY) / numberOfRows;
            double sx = 0;
            double sy = 0;

            //Per salvare l'immagine di GE...
            int nIdImage = AnCommon.GetImageGoogleId();
            // The image folder is created under the local folder if it does not exist yet.
            if (!Directory.Exists(AnCommon.LocalFolderPath + "\\Melbelix\\GoogleImage")) {
                Directory.CreateDirectory(AnCommon.LocalFolderPath + "\\Melbelix\\GoogleImage");
            }
            var filename = AnCommon.LocalFolderPath + "\\Melbelix\\GoogleImage\\AN_GOOGLE_EARTH_IMG_" + nIdImage + ".jpg";

            // The screenshot is saved at quality 100 before sampling starts.
            lGEI.SaveScreenShot(filename, 100);
            System.Threading.Thread.Sleep(1000);

            // Rows go upward from screen Y -1, unlike the web-page path, which orders rows by
            // descending index.
            for (int i = 0; i <= numberOfRows; ++i)
            {
                sy = minScreenY + i * screenYInterval;
                for (int j = 0; j <= numberOfColumns; ++j)
                {
                    sx = minScreenX + j * screenXInterval;
                    PointOnTerrainGE p = lGEI.GetPointOnTerrainFromScreenCoords(sx, sy);

                    double lat = 0;
                    double lon = 0;
                    double alt = 0;
                    // Wgs2Loc takes latitude and longitude in radians plus altitude and returns
                    // the local coordinates by reference.
                    cConvert.Wgs2Loc(AnUtil.GetRadianti(p.Latitude), AnUtil.GetRadianti(p.Longitude), p.Altitude, ref lat, ref lon, ref alt);
                }
            }
        }
    }
}
