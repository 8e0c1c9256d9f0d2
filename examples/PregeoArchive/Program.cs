// Example: hosts AnPregeoInterface in a form, as its owner would (nothing in the repository hosts it).
// Start (from the repo root, after ./build.sh):
//   xvfb-run -a mono bin/PregeoArchive.exe [arch2.db] [import|export] [book.dat|coord.txt]
// import (default) browses and previews the archive, and "Apri" writes the selected book's points to
// coord.txt (GetCoord); export saves book.dat into it (the PREGEO run is bin/Pregeo.exe, the
// stand-in). A missing archive is created empty from arch2.sql.
using System;
using System.IO;
using System.Windows.Forms;
using AnPregeoMngr;

namespace PregeoArchive
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string csDir = AppDomain.CurrentDomain.BaseDirectory;
            string csArchive = args.Length > 0 ? args[0] : Path.Combine(csDir, "arch2.db");
            bool bExport = args.Length > 1 && args[1] == "export";
            if (!File.Exists(csArchive))
            {
                TableArch2.CreateArchive(csArchive);
            }
            PregeoToken cToken = new PregeoToken();
            if (bExport && args.Length > 2)
            {
                cToken.csNomeDat = Path.GetFileName(args[2]);
                cToken.csLibretto = File.ReadAllText(args[2]);
                cToken.nAnno = DateTime.Now.Year;
                cToken.csProtocollo = Path.GetFileNameWithoutExtension(args[2]);
                cToken.csNatura = "TF";
            }
            AnPregeoInterface.PregeoPath = Path.Combine(csDir, "Pregeo.exe");
            AnPregeoInterface.ExportProposta = bExport;
            Form cForm = new Form();
            cForm.Text = "Archivio PREGEO";
            cForm.ClientSize = new System.Drawing.Size(640, 480);
            AnPregeoInterface cArchive = new AnPregeoInterface();
            cArchive.Dock = DockStyle.Fill;
            cForm.Controls.Add(cArchive);
            cArchive.CurDatFile = Path.Combine(Path.GetTempPath(), "anpregeo_cur.dat");
            cArchive.OwnerDoClose += (s, e) => cForm.Close();
            cArchive.OwnerDoOpen += (s, e) =>
            {
                string csData = string.Empty;
                int nIDLibretto = 0;
                string csCoord = args.Length > 2 ? args[2] : Path.Combine(csDir, "coord.txt");
                File.Delete(csCoord);
                if (cArchive.GetDataFromField("dat", ref csData, ref nIDLibretto) == AnPregeoInterface.AnPregeoStatus.Ok &&
                    cArchive.GetCoord(nIDLibretto, csCoord) == AnPregeoInterface.AnPregeoStatus.Ok)
                {
                    Console.WriteLine(File.Exists(csCoord) ? "Punti del libretto " + nIDLibretto + " scritti in " + csCoord
                                                           : "Il libretto " + nIDLibretto + " non ha punti");
                }
            };
            cForm.Load += (s, e) =>
            {
                cArchive.ConnectToDb(csArchive, bExport ? AnPregeoInterface.AnPregeoMode.Export : AnPregeoInterface.AnPregeoMode.Import, cToken);
                if (!bExport)
                {
                    cArchive.FillGrid(AnPregeoInterface.AnPregeoElab.Tutti);
                }
            };
            Application.Run(cForm);
        }
    }
}
