// Example host for TalteVia: does what Norrimex (AnTAFMng) does around the TalteVia.Program.ITF_*
// calls, since Norrimex (WPF) cannot run here.
//   TalteViaHost TALTEVIA                      ITF_TALTEVIA (PF search)
//   TalteViaHost MONOGRAF                      ITF_MONOGRAF (monographs)
//   TalteViaHost LPF [--noshow] PF...          writes the PF names to anlstmp.xml, ITF_LPF, prints the PFs returned
//   TalteViaHost LMIS PF1$PF2=dist ...         writes the measured distances to anlstmp.xml, ITF_LMIS
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TalteVia;

namespace TalteViaHost
{
    internal static class HostProgram
    {
        // the host's exchange file (Norrimex AnCommon.AnlsTmpXmlPath)
        private static string AnlsTmpXmlPath
        {
            // Each read builds the path under the user's application-data folder and creates the
            // folder if it is missing, so the StreamWriters below are not stopped by a missing
            // directory.
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Analist Group", "Analist 2009");
                Directory.CreateDirectory(path);
                return Path.Combine(path, "anlstmp.xml");
            }
        }

        [STAThread]
        private static int Main(string[] args)
        {
            // The job is upper-cased with invariant rules, so "lpf" also selects LPF. With no
            // argument the job is empty and falls to usage with exit code 1.
            string job = args.Length > 0 ? args[0].ToUpperInvariant() : "";
            switch (job)
            {
                case "TALTEVIA":
                    TalteVia.Program.ITF_TALTEVIA(null);
                    return 0;
                case "MONOGRAF":
                    TalteVia.Program.ITF_MONOGRAF(null);
                    return 0;
                case "LPF":
                    // --noshow may appear anywhere among the arguments; it sets bShow to false and
                    // is left out of the names.
                    bool bShow = !args.Contains("--noshow");
                    string[] names = args.Skip(1).Where(a => a != "--noshow").ToArray();
                    // The using block closes the file before ITF_LPF runs. Each name gets a NAME
                    // element followed by an empty VALUE element.
                    using (StreamWriter w = new StreamWriter(AnlsTmpXmlPath))
                    {
                        w.WriteLine("<ANLSXML>");
                        foreach (string n in names)
                        {
                            w.WriteLine("<NAME>" + n + "</NAME>");
                            w.WriteLine("<VALUE></VALUE>");
                        }
                        w.WriteLine("</ANLSXML>");
                    }
                    List<ItfTAF> cList = TalteVia.Program.ITF_LPF(null, bShow);
                    // The count line comes first, then one line per returned PF, with distances to
                    // three decimals.
                    Console.WriteLine(cList.Count + " PF");
                    foreach (ItfTAF t in cList)
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}  Nord {1:0.000}  Est {2:0.000}  Quota {3:0.000}  {4}",
                                                        t.Name, t.DNord, t.DEst, t.DQuota, t.CsMonPlan));
                    return 0;
                case "LMIS":
                    using (StreamWriter w = new StreamWriter(AnlsTmpXmlPath))
                    {
                        w.WriteLine("<ANLSXML>");
                        foreach (string a in args.Skip(1))
                        {
                            // Each argument is split at '='. "A$B=12.5" gives value="12.5" with
                            // A$B as the text. An argument without '=' gets an empty value. In
                            // "a=b=c" only b is used as the value.
                            string[] p = a.Split('=');
                            w.WriteLine("<NAME value=\"" + (p.Length > 1 ? p[1] : "") + "\">" + p[0] + "</NAME>");
                        }
                        w.WriteLine("</ANLSXML>");
                    }
                    // Returns 0 once ITF_LMIS returns.
                    TalteVia.Program.ITF_LMIS(null);
                    return 0;
                default:
                    Console.WriteLine("TalteViaHost TALTEVIA | MONOGRAF | LPF [--noshow] PF... | LMIS PF1$PF2=dist ...");
                    return 1;
            }
        }
    }
}
