using System;
using System.IO;
using System.Windows.Forms;

namespace Melbelix
{
    class AnSaveFileKml
    {
        public AnSaveFileKml()
        {
           
        }


        /// <summary>
        /// Asks for a .kml destination, loads the libretto, requires at least two fiducial points
        /// unless it is GPS data, then converts it and writes the KML text.
        /// </summary>
        public void SaveFile()
        {
            try
            {
                var tt = new SaveFileDialog();
                
                tt.Filter = "Kml files|*.kml";

                if (tt.ShowDialog() == DialogResult.Cancel)
                    return;

                String strpath = tt.FileName;

                // Carico il libretto
                Libretto libr = new Libretto();

                libr.ReadLibretto();

                // Se non e' gps verifichiamo i fiduciali
                if(!libr.IsGps())
                {
                    // Open progress bar Punti Fiduciali
                    AnProgressBar2 pBar = new AnProgressBar2("Caricamento Punti", "Ricerca Coordinate Punti Fiduciali in corso...");
                    pBar.Show();
                    // Lets the progress window paint before the blocking FindFiduciali call runs
                    // on the UI thread.
                    Application.DoEvents();

                    int fidr = libr.FindFiduciali();

                    pBar.Close();

                    // With fewer than two fiducial points the export stops and nothing is written.
                    if (fidr < 2)
                    {
                        MessageBox.Show("Attenzione punti Fiduciali non trovati!");
                        return;
                    }
                }

                String strcontent = "";

                if (libr.ConvertLibrettoToKml(ref strcontent))
                {
                    // This StreamWriter constructor overwrites any existing file at the chosen
                    // path.
                    StreamWriter fw = new StreamWriter(strpath);

                    fw.Write(strcontent);

                    fw.Flush();

                    fw.Close();
                }
                else
                {
                    MessageBox.Show("Attenzione errore esportazione libretto!");
                }

            }

            catch (System.Exception ex)
            {
                // Any failure, from reading the libretto to writing the file, is shown as a
                // message box and not rethrown.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
