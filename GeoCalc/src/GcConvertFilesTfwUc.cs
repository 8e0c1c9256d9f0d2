/*
 * Rewrites georeferencing world files from Cassini plane coordinates to latitude and longitude.
 * The user picks an input folder, an output folder and an origin point from Program.PuntiNotiList.
 * The conversion then reads every .jgw and .tfw file in the input folder and keeps the first four
 * values. It sends the last two through ConvertCassiniToWgs84 and writes the six values to a new
 * "_new" file in the output folder. The origin combo is rebound whenever the control's visibility
 * changes and after the origin management dialog closes without Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GeoCalc
{
    /// <summary>
    /// controllo per la conversione dei files tfw e jgw
    /// </summary>
    public partial class GcConvertFilesTfwUc : GcBaseUc
    {
        /// <summary>
        /// costruttore
        /// </summary>
        public GcConvertFilesTfwUc()
        {
            InitializeComponent();

            Title = "Conversione Files Tfw e Jgw";
            Description = "";
        }

        #region Eventi sui pulsanti

        private void m_btnSelFolderInput_Click(object sender, EventArgs e)
        {
            // Any result other than Cancel copies the path; the text box is disabled, so this
            // dialog is the only way to fill it.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            m_txtFolderIn.Text = folderBrowserDialog1.SelectedPath;
        }

        private void m_btnSelFolderOutput_Click(object sender, EventArgs e)
        {
            // The same dialog instance serves both buttons, so its SelectedPath still holds the
            // last folder picked by either one.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            m_txtFolderOut.Text = folderBrowserDialog1.SelectedPath;
        }

        private void m_linkGestPuntiNoti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GcGestPuntiNotiDlg dlg = new GcGestPuntiNotiDlg();
            if(dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // The combo is rebound only when the dialog is not cancelled, so it shows the list as
            // it stands after the edits.
            m_cmbPuntiNoti.DataSource = Program.PuntiNotiList;
        }

        private void GcConvertFilesTfwUc_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on every visibility change, both when the control is shown and when it is
            // hidden.
            m_cmbPuntiNoti.DataSource = Program.PuntiNotiList;
        }

        private void m_btnConvert_Click(object sender, EventArgs e)
        {
            string sInFolder = m_txtFolderIn.Text;
            string sOutFolder = m_txtFolderOut.Text;

            // Checks run in order: input folder, output folder, origin. The first one that fails
            // shows its message and stops the conversion.
            if(string.IsNullOrEmpty(sInFolder))
            {
                MessageBox.Show("Attenzione cartella di input non selezionata!");
                return;
            }
            if (string.IsNullOrEmpty(sOutFolder))
            {
                MessageBox.Show("Attenzione cartella di output non selezionata!");
                return;
            }
            if(m_cmbPuntiNoti.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna origine selezionata!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            GcPunto cOrigine = m_cmbPuntiNoti.SelectedItem as GcPunto;

            List<string> sFileRead = new List<string>();
            // filtro sulle cartelle
            string[] sFile = Directory.GetFiles(sInFolder, "*.jgw");
            sFileRead.AddRange(sFile);
            sFile = Directory.GetFiles(sInFolder, "*.tfw");
            sFileRead.AddRange(sFile);

            // Stops here, before the wait cursor is set, when neither extension is present.
            if(sFileRead.Count == 0)
            {
                MessageBox.Show("Attenzione nessun file di tipo tfw o jgw trovato.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            foreach (string sFileStr in sFileRead)
            {
                // apro il file di input
                List<string> sFileLines = new List<string>();
                using(StreamReader srOut = new StreamReader(sFileStr))
                {
                    string sLine = "";
                    while((sLine = srOut.ReadLine()) != null)
                    {
                        sFileLines.Add(sLine);
                    }

                    // Only files of exactly six lines are converted. Any other count, including
                    // one extra blank line at the end, skips the file with no message.
                    if (sFileLines.Count != 6)
                    {
                        continue;
                    }

                    // In the world file layout, the first four lines hold pixel size and rotation.
                    // The fifth and sixth hold the x and y of the upper-left pixel, and only those
                    // two are converted.
                    double dA = GcCommon.ConvertToDouble(sFileLines[0]);
                    double dB = GcCommon.ConvertToDouble(sFileLines[1]);
                    double dC = GcCommon.ConvertToDouble(sFileLines[2]);
                    double dD = GcCommon.ConvertToDouble(sFileLines[3]);
                    double dx2 = GcCommon.ConvertToDouble(sFileLines[4]);
                    double dy2 = GcCommon.ConvertToDouble(sFileLines[5]);
                    double dLat;
                    double dLong;
                    ConvertCassiniToWgs84(dx2, dy2, cOrigine, out dLat, out dLong);

                    string sFileNameOutput = Path.GetFileNameWithoutExtension(sFileStr);
                    string sExtFile = Path.GetExtension(sFileStr);
                    // For example, input "C:\in\map.tfw" with output folder "D:\out" gives
                    // "D:\out\map_new.tfw".
                    sFileNameOutput = sOutFolder + @"\" + sFileNameOutput + "_new" + sExtFile;
                    
                    if(File.Exists(sFileNameOutput))
                    {
                        File.Delete(sFileNameOutput);
                    }
                    using (StreamWriter sw = new StreamWriter(sFileNameOutput))
                    {
                        // The first four lines are written back unchanged in value, but are
                        // formatted with the invariant culture.
                        sw.WriteLine(dA.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(dB.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(dC.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(dD.ToString(CultureInfo.InvariantCulture));
                        // The fifth line now receives the latitude and the sixth the longitude.
                        sw.WriteLine(dLat.ToString(CultureInfo.InvariantCulture));
                        sw.WriteLine(dLong.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            this.Cursor = Cursors.Arrow;
            MessageBox.Show("Conversione eseguita con successo!");

        }

        #endregion

        /// <summary>
        /// Turns a plane point measured from the origin into degrees of latitude and longitude. If
        /// any step throws, the exception is swallowed and the outputs stay 0.0 unless the failure
        /// comes after Geo2Car has set them.
        /// </summary>
        private void ConvertCassiniToWgs84(double dX1, double dY1, GcPunto cOrigine, out double dPuntoLat, out double dPuntoLong)
        {
            dPuntoLat = 0.0;
            dPuntoLong = 0.0;

            try
            {
                // il punto nel sistema Cassini viene trasformato in WGS84
                double dLongRif = cOrigine.Longitudine;
                double dLatRif = cOrigine.Latitudine;

                // calcolo x, y e z dell'origine e inizializzo la trasformazione di eulero
                double dX00 = 0;
                double dY00 = 0;
                double dZ00 = 0;
                // The origin, taken at height 0.0, becomes a Cartesian point that is the centre of
                // the plane; its angles are passed through GetRadianti first.
                GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(dLongRif), GcConvertCoord.GetRadianti(dLatRif), 0.0, out dX00, out dY00, out dZ00);
                GcEuleroTrasf cEuleroTrasfOr = new GcEuleroTrasf();
                // The Euler frame must be initialised from the origin before TrasformPointInv is
                // called.
                cEuleroTrasfOr.Init(dX00, dY00, dZ00);

                // punto di coordinate sul piano e lo riporto sul globo con trasformazioni inverse
                double dX2 = dX1;
                double dY2 = dY1;
                double dZ2 = 0.0;
                // The plane point has z 0.0; the inverse transform turns this offset back into the
                // global Cartesian axes.
                cEuleroTrasfOr.TrasformPointInv(ref dX2, ref dY2, ref dZ2);

                // converto il punto in latitudine e longitudine
                GcConvertCoord.Geo2Car(dX00 + dX2, dY00 + dY2, dZ00 + dZ2, ref dPuntoLat, ref dPuntoLong);
                dPuntoLat = GcConvertCoord.GetGradi(dPuntoLat);
                dPuntoLong = GcConvertCoord.GetGradi(dPuntoLong);
            }
            catch
            {

            }
        }
    }
}
