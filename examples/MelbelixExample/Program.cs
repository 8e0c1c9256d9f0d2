// Does the host's part for Melbelix's jobs (Melbelix is a library hosted by the suite's AutoCAD plug-in):
//   kml <book.xml> <out.kml>   put the book where Norrimex writes it, run "save KML", answer its file dialog
//   pf <name>                  PF coordinates by name;  near <lat> <lon> <radius>  PFs around a point
//   elev <lat> <lon> ...       heights from the elevation service
//   layers                     layer and XData jobs on the AutoCAD stand-in's drawing
//   pdf <file.pdf> [base]      images of a PDF
// The web services are the loopback stand-ins: start "mono bin/TalteViaWeb.exe 8765" and "mono bin/MelbelixWeb.exe 8766" first (App.config).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Melbelix;
using Melbelix.Class;

static class MelbelixExample
{
    static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);

    [STAThread]
    static int Main(string[] a)
    {
        switch (a.Length > 0 ? a[0] : "")
        {
            case "kml":
                File.Copy(a[1], AnCommon.FileXmlTmpPath, true);
                AnswerDialogs(Path.GetFullPath(a[2]));
                new AnSaveFileKml().SaveFile();
                Console.WriteLine(File.Exists(a[2]) ? File.ReadAllText(a[2]) : "no KML written");
                break;
            case "pf":
                bool ok = new AnFiducialiMng().GetLatLongByName(a[1], out double lat, out double lon);
                Console.WriteLine($"{ok} {lat.ToString(CultureInfo.InvariantCulture)} {lon.ToString(CultureInfo.InvariantCulture)}");
                break;
            case "near":
                try
                {
                    foreach (var m in AnPFCollection.GetFromTaltevia(D(a[1]), D(a[2]), D(a[3])).Markers)
                        Console.WriteLine($"{m.Nome} {m.Lat.ToString(CultureInfo.InvariantCulture)} {m.Long.ToString(CultureInfo.InvariantCulture)}");
                }
                catch (System.Net.WebException e) { Console.WriteLine("message: " + e.Message); }
                break;
            case "elev":
                var pts = new List<AnPoint>();
                for (int i = 1; i + 1 < a.Length; i += 2) pts.Add(new AnPoint { Latitude = D(a[i]), Longitude = D(a[i + 1]) });
                int st = new AnElevationHelper().GetElevationByService(pts, out var prof, out string reply);
                Console.WriteLine("status " + st);
                foreach (var p in prof ?? new List<ElevationProfileExt>()) Console.WriteLine($"{p.Point.Latitude} {p.Point.Longitude} {p.ElevationProfile.height}");
                break;
            case "layers":
                var mng = new AnLayerMngr();
                mng.Create("RILIEVO", false, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 3), false, out ObjectId layerId);
                var db = Program.AnDocument.ActiveDatabase;
                var c = new Circle(new Point3d(10, 10, 0), Vector3d.ZAxis, 2);
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(c);
                    c.Layer = "RILIEVO";
                    tr.AddNewlyCreatedDBObject(c, true);
                    tr.Commit();
                }
                Program.AnDocument.Database.SetXData(c.ObjectId, AnCommon.AppXDataName, "PF", "PF01/0100/A662");
                Program.AnDocument.Database.GetXData(c.ObjectId, AnCommon.AppXDataName, "PF", out string val);
                mng.GetEntIdArrayFromLayer("RILIEVO", "CIRCLE", out ObjectId[] ids);
                Console.WriteLine($"layer RILIEVO exists: {mng.Exist("RILIEVO")}, circles on it: {ids.Length}, XData PF = {val}");
                mng.Clear("RILIEVO");
                Console.WriteLine($"after Clear the circle is erased: {c.ObjectId.IsErased}");
                break;
            case "pdf":
                int r = AnPdfMng.ExtractImage(a.Skip(1).ToArray(), 0, out double w, out double h, out string name, out byte[] data);
                Console.WriteLine($"result {r}, last image {w}x{h} {name}");
                break;
            default:
                Console.WriteLine("usage: MelbelixExample kml <book.xml> <out.kml> | pf <name> | near <lat> <lon> <km> | elev <lat> <lon>... | layers | pdf <file.pdf> [base]");
                return 1;
        }
        return 0;
    }

    /// <summary>The user's part: types the file name into the save dialog, reads and closes message boxes.</summary>
    static void AnswerDialogs(string fileName)
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic;
        var t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().GetField("owner", F)?.GetValue(f) is FileDialog fd)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", F).GetValue(fd)).Text = fileName;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", F).Invoke(fd, new object[] { null, EventArgs.Empty });
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    Console.WriteLine("message: " + f.GetType().GetField("msgbox_text", F)?.GetValue(f));
                    f.Close();
                }
        };
        t.Start();
    }
}
