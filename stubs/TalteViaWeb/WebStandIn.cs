// Loopback stand-in of the web sites TalteVia talks to (the tax agency's TAF/DIS download area and
// monograph search, the PF-coordinates service and the PF map page). It listens on 127.0.0.1 and
// answers from the files it keeps (data/: <Prov>.taf, <Prov>.dis, pf_wgs84.txt) and the request:
//   <any>/<Prov>/taf.zip | dist.zip           zip holding <Prov>.taf | <Prov>.dis (Content-Length set)
//   <any>/servizi/Monografie/risultato.php     list of the monographs of the PFs of comune co, sheet foglio
//   <any>/servizi/Monografie/download.php      the monograph named by namefile, as a one-page PDF
//   <any>/SearchPF2.aspx?csPF=&csFoglio=&csCom= XML with <Lat> and <Long> of the PF (none if unknown)
//   <any>/Embedded.aspx?listpf=                page listing the PFs asked for and their coordinates
// Start: mono TalteViaWeb.exe [port (8765)] [data folder (TalteViaWeb-data beside the exe)]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace TalteViaWeb
{
    public class WebStandIn : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_dataDir;
        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port;

        public WebStandIn(int port, string dataDir)
        {
            Port = port;
            m_dataDir = dataDir;
            m_listener.Prefixes.Add(BaseUrl + "/");
            m_listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public static string DefaultDataDir =>
            Path.Combine(Path.GetDirectoryName(typeof(WebStandIn).Assembly.Location), "TalteViaWeb-data");

        public void Dispose()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Loop()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception ex) { Send(ctx.Response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            NameValueCollection q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            string[] seg = path.Trim('/').Split('/');
            string last = seg[seg.Length - 1].ToLowerInvariant();
            if ((last == "taf.zip" || last == "dist.zip") && seg.Length >= 2)
            {
                byte[] zip = ZipOf(seg[seg.Length - 2], last == "taf.zip" ? ".taf" : ".dis");
                if (zip == null) Send(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                else Send(ctx.Response, 200, "application/zip", zip);
            }
            else if (last == "risultato.php")
                SendText(ctx.Response, "text/html", Monografie(q["provincia"], q["co"], q["foglio"]));
            else if (last == "download.php")
                Send(ctx.Response, 200, "application/pdf", Pdf("Monografia " + q["namefile"]));
            else if (last == "searchpf2.aspx")
                SendText(ctx.Response, "text/xml", Coordinate(q["csPF"] + "/" + q["csFoglio"] + "/" + q["csCom"]));
            else if (last == "embedded.aspx")
                SendText(ctx.Response, "text/html", Mappa(q["listpf"] ?? ""));
            else
                Send(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        private static void SendText(HttpListenerResponse r, string type, string text) =>
            Send(r, 200, type + "; charset=utf-8", Encoding.UTF8.GetBytes(text));

        private static void Send(HttpListenerResponse r, int status, string type, byte[] body)
        {
            r.StatusCode = status;
            r.ContentType = type;
            r.ContentLength64 = body.Length;
            r.OutputStream.Write(body, 0, body.Length);
            r.OutputStream.Close();
        }

        /// <summary>data file of a province, whatever the case of its name ("BARI", "Bari")</summary>
        private string DataFile(string prov, string ext)
        {
            string key = (prov ?? "").Replace(" ", "").Replace("'", "").ToLowerInvariant() + ext;
            return Directory.GetFiles(m_dataDir).FirstOrDefault(f => Path.GetFileName(f).ToLowerInvariant() == key);
        }

        private byte[] ZipOf(string prov, string ext)
        {
            string file = DataFile(prov, ext);
            if (file == null) return null;
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (Stream s = zip.CreateEntry(prov + ext).Open())
            {
                byte[] data = File.ReadAllBytes(file);
                s.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        /// <summary>monograph file name of a TAF record: CCCCs-fffa-nn (as the agency names them)</summary>
        private static string MonoName(string rec)
        {
            int foglio = int.Parse(rec.Substring(6, 4).Trim());
            string alleg = rec.Substring(11, 1).Trim();
            int fid = int.Parse(rec.Substring(13, 4).Trim());
            string f = foglio.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0') + (alleg == "" ? "0" : alleg);
            return rec.Substring(0, 5).Trim() + "-" + f + "-" + fid.ToString("00", CultureInfo.InvariantCulture);
        }

        private string Monografie(string provincia, string co, string foglio)
        {
            StringBuilder sb = new StringBuilder("<html><head><title>Monografie dei punti fiduciali</title></head><body>\n");
            string file = DataFile(provincia, ".taf");
            List<string> names = new List<string>();
            if (file != null)
                foreach (string rec in File.ReadAllLines(file))
                    if (rec.Length == 251 && rec.Substring(0, 5).Trim() == (co ?? "") && rec.Substring(6, 4).Trim() == (foglio ?? ""))
                        names.Add(MonoName(rec));
            if (names.Count == 0)
                sb.Append("<p>Nessuna monografia trovata</p>\n");
            else
            {
                sb.Append("<ul>");
                foreach (string n in names)
                {
                    string key = ((uint)n.GetHashCode()).ToString("x8");
                    sb.AppendFormat("<li><a href=\"servizi/Monografie/download.php?key={0}&fs={1}&dir={2}&namefile={3}\" class=\"pdf_class\">{3}</a></li>",
                                    key, Pdf("Monografia " + n).Length, provincia, n);
                }
                sb.Append("</ul>\n");
            }
            return sb.Append("</body></html>\n").ToString();
        }

        /// <summary>latitude and longitude of a PF, from pf_wgs84.txt (name;lat;long)</summary>
        private bool Find(string name, out string lat, out string lon)
        {
            lat = lon = null;
            string file = Path.Combine(m_dataDir, "pf_wgs84.txt");
            if (!File.Exists(file)) return false;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split(';');
                if (p.Length == 3 && !line.StartsWith("#") && p[0] == name) { lat = p[1]; lon = p[2]; return true; }
            }
            return false;
        }

        private string Coordinate(string name)
        {
            string lat, lon;
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<PF><Nome>" + SecurityElementEscape(name) + "</Nome>");
            if (Find(name, out lat, out lon))
                sb.Append("<Lat>" + lat + "</Lat><Long>" + lon + "</Long>");
            return sb.Append("</PF>\n").ToString();
        }

        private string Mappa(string listpf)
        {
            StringBuilder sb = new StringBuilder("<html><body><h1>Punti fiduciali</h1><ul>\n");
            foreach (string n in listpf.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string lat, lon;
                sb.Append("<li>" + SecurityElementEscape(n) + (Find(n, out lat, out lon) ? " " + lat + ", " + lon : " (coordinate non presenti)") + "</li>\n");
            }
            return sb.Append("</ul></body></html>\n").ToString();
        }

        private static string SecurityElementEscape(string s) => System.Security.SecurityElement.Escape(s ?? "");

        /// <summary>one-page PDF showing one line of text</summary>
        private static byte[] Pdf(string text)
        {
            string content = "BT /F1 14 Tf 50 780 Td (" + text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj ET";
            string[] objs = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            StringBuilder sb = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objs.Length; i++)
            {
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            sb.Append("xref\n0 " + (objs.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) sb.Append(o.ToString("0000000000") + " 00000 n \n");
            sb.Append("trailer\n<< /Size " + (objs.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string dir = args.Length > 1 ? args[1] : DefaultDataDir;
            using (WebStandIn w = new WebStandIn(port, dir))
            {
                Console.WriteLine("TalteVia web stand-in on " + w.BaseUrl + " (data " + dir + "); Ctrl+C to stop");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
