// Stand-in for the web services Melbelix calls besides the PF search by name (that one is TalteViaWeb's
// SearchPF2.aspx), listening on 127.0.0.1. No canned replies: every answer is computed from the request and
// from data files: the PF list TalteViaWeb keeps (TalteViaWeb-data/pf_wgs84.txt) and MelbelixWeb.dem.txt.
//   /searchpos.php?lat=&long=&radius=          PFs within radius km -> JSON {"Markers":[{Nome,Lat,Long}]}
//   /elevation/v1/profile?latLngCollection=…  heights of lat,lng pairs -> JSON ResponseElevation
// Start: mono bin/MelbelixWeb.exe [port]  (default 8766)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace MelbelixWeb
{
    public sealed class MelbelixWebServer : IDisposable
    {
        sealed class Pf { public string Name; public double Lat, Lon; }
        sealed class Sample { public double Lat, Lon, H; }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly HttpListener m_listener = new HttpListener();
        readonly List<Pf> m_pfs;
        readonly List<Sample> m_dem;
        Thread m_thread;

        public string BaseUrl { get; }
        /// <summary>Requests served, path and query.</summary>
        public List<string> Requests { get; } = new List<string>();

        public MelbelixWebServer(int port)
        {
            string dir = Path.GetDirectoryName(typeof(MelbelixWebServer).Assembly.Location);
            m_pfs = Rows(Path.Combine(dir, "TalteViaWeb-data", "pf_wgs84.txt")).Select(r => new Pf { Name = r[0], Lat = D(r[1]), Lon = D(r[2]) }).ToList();
            m_dem = Rows(Path.Combine(dir, "MelbelixWeb.dem.txt")).Select(r => new Sample { Lat = D(r[0]), Lon = D(r[1]), H = D(r[2]) }).ToList();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(BaseUrl);
        }

        static IEnumerable<string[]> Rows(string file) =>
            File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';'));

        static double D(string s) => double.Parse(s.Trim(), Inv);

        public MelbelixWebServer Start()
        {
            m_listener.Start();
            m_thread = new Thread(Loop) { IsBackground = true };
            m_thread.Start();
            return this;
        }

        void Loop()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); } catch { return; }
                try { Serve(ctx); }
                catch (Exception ex) { Reply(ctx, 500, "text/plain", ex.Message); }
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            string path = ctx.Request.Url.AbsolutePath;
            lock (Requests) Requests.Add(ctx.Request.Url.PathAndQuery);
            if (path.EndsWith("/searchpos.php", StringComparison.OrdinalIgnoreCase))
            {
                double lat = D(q["lat"]), lon = D(q["long"]), radius = D(q["radius"] ?? "1");
                var found = m_pfs.Where(p => Km(lat, lon, p.Lat, p.Lon) <= radius)
                    .Select(p => "{\"Nome\":\"" + p.Name + "\",\"Lat\":" + p.Lat.ToString("R", Inv) + ",\"Long\":" + p.Lon.ToString("R", Inv) + "}");
                Reply(ctx, 200, "application/json", "{\"Markers\":[" + string.Join(",", found) + "]}");
            }
            else if (path.EndsWith("/elevation/v1/profile", StringComparison.OrdinalIgnoreCase))
            {
                var v = (q["latLngCollection"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(D).ToArray();
                if (v.Length == 0 || v.Length % 2 != 0)
                {
                    Reply(ctx, 200, "application/json", "{\"elevationProfile\":[],\"shapePoints\":[],\"info\":{\"statuscode\":400,\"messages\":[\"Bad latLngCollection\"]}}");
                    return;
                }
                var prof = new List<string>();
                double dist = 0;
                for (int i = 0; i < v.Length; i += 2)
                {
                    if (i > 0) dist += Km(v[i - 2], v[i - 1], v[i], v[i + 1]) * 1000;
                    prof.Add("{\"height\":" + Height(v[i], v[i + 1]).ToString("R", Inv) + ",\"distance\":" + dist.ToString("R", Inv) + "}");
                }
                Reply(ctx, 200, "application/json", "{\"elevationProfile\":[" + string.Join(",", prof) + "],\"shapePoints\":[" +
                      string.Join(",", v.Select(x => x.ToString("R", Inv))) + "],\"info\":{\"statuscode\":0,\"messages\":[]}}");
            }
            else Reply(ctx, 404, "text/plain", "not found");
        }

        /// <summary>Inverse-distance height from the samples within 5 km; -32768 where there are none.</summary>
        double Height(double lat, double lon)
        {
            double sw = 0, sh = 0;
            foreach (var s in m_dem)
            {
                double d = Km(lat, lon, s.Lat, s.Lon);
                if (d > 5) continue;
                if (d < 1e-6) return s.H;
                sw += 1 / (d * d); sh += s.H / (d * d);
            }
            return sw == 0 ? -32768 : Math.Round(sh / sw, 3);
        }

        static double Km(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180, dLat = (lat2 - lat1) * r, dLon = (lon2 - lon1) * r;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371.0 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string body)
        {
            var b = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }

        public void Dispose() { try { m_listener.Stop(); m_listener.Close(); } catch { } }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8766;
            using (var s = new MelbelixWebServer(port).Start())
            {
                Console.WriteLine("MelbelixWeb listening on " + s.BaseUrl + " (Ctrl+C to stop)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
