// Stand-in for PDFlib TET (TET_dotnet): finds the image XObjects of each page of an uncompressed-xref PDF
// (objects in plain "N G obj … endobj" form) and gives them back as JPEG (DCTDecode streams as they are) or
// PNG (8-bit Flate-compressed Gray/RGB pixels). No text extraction, no other filters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TET_dotnet
{
    public class TET : IDisposable
    {
        sealed class PdfObj { public string Dict = ""; public byte[] Stream; }
        sealed class Img { public PdfObj Obj; public int Width, Height, Bpc, Comps; }
        sealed class Doc { public Dictionary<int, PdfObj> Objs = new Dictionary<int, PdfObj>(); public List<PdfObj> Pages = new List<PdfObj>(); public List<Img> Images = new List<Img>(); }
        sealed class Page { public int Doc; public Queue<int> Images; }

        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        readonly List<Doc> m_docs = new List<Doc>();
        readonly List<Page> m_pages = new List<Page>();

        public string option { get; set; }
        public int imageid { get; private set; }

        /// <summary>
        /// The option list is ignored in this stub, while TET parses it and acts on its options.
        /// </summary>
        public int open_document(string filename, string optlist)
        {
            if (!File.Exists(filename)) return -1;
            byte[] data = File.ReadAllBytes(filename);
            string text = Latin1.GetString(data);
            if (!text.StartsWith("%PDF")) return -1;
            var doc = new Doc();
            foreach (Match m in Regex.Matches(text, @"(\d+)\s+\d+\s+obj\b(.*?)\bendobj", RegexOptions.Singleline))
            {
                var o = new PdfObj();
                string body = m.Groups[2].Value;
                int s = body.IndexOf("stream", StringComparison.Ordinal);
                if (s >= 0 && body.IndexOf("endstream", StringComparison.Ordinal) > s)
                {
                    o.Dict = body.Substring(0, s);
                    int start = s + 6;
                    if (body[start] == '\r') start++;
                    if (body[start] == '\n') start++;
                    int len = Num(o.Dict, "Length");
                    int end = body.IndexOf("endstream", start, StringComparison.Ordinal);
                    if (len <= 0 || start + len > end) len = end - start;
                    o.Stream = Latin1.GetBytes(body.Substring(start, len));
                }
                else o.Dict = body;
                doc.Objs[int.Parse(m.Groups[1].Value)] = o;
            }
            var root = doc.Objs.Values.FirstOrDefault(o => Regex.IsMatch(o.Dict, @"/Type\s*/Catalog"));
            if (root == null) return -1;
            AddPages(doc, Ref(doc, root.Dict, "Pages"), 0);
            m_docs.Add(doc);
            return m_docs.Count - 1;
        }

        void AddPages(Doc doc, PdfObj node, int depth)
        {
            if (node == null || depth > 32) return;
            if (Regex.IsMatch(node.Dict, @"/Type\s*/Page\b(?!s)")) { doc.Pages.Add(node); return; }
            var kids = Regex.Match(node.Dict, @"/Kids\s*\[([^\]]*)\]");
            foreach (Match k in Regex.Matches(kids.Groups[1].Value, @"(\d+)\s+\d+\s+R"))
                AddPages(doc, Get(doc, int.Parse(k.Groups[1].Value)), depth + 1);
        }

        static PdfObj Get(Doc doc, int n) => doc.Objs.TryGetValue(n, out var o) ? o : null;

        static PdfObj Ref(Doc doc, string dict, string key)
        {
            var m = Regex.Match(dict, "/" + key + @"\s+(\d+)\s+\d+\s+R");
            return m.Success ? Get(doc, int.Parse(m.Groups[1].Value)) : null;
        }

        /// <summary>The value of /key: a referenced object's dictionary or the inline &lt;&lt;…&gt;&gt; text.</summary>
        static string SubDict(Doc doc, string dict, string key)
        {
            var r = Ref(doc, dict, key);
            if (r != null) return r.Dict;
            int i = dict.IndexOf("/" + key, StringComparison.Ordinal);
            if (i < 0) return "";
            int s = dict.IndexOf("<<", i, StringComparison.Ordinal);
            if (s < 0) return "";
            int depth = 0;
            for (int j = s; j < dict.Length - 1; j++)
            {
                if (dict[j] == '<' && dict[j + 1] == '<') { depth++; j++; }
                else if (dict[j] == '>' && dict[j + 1] == '>') { depth--; j++; if (depth == 0) return dict.Substring(s, j - s + 1); }
            }
            return "";
        }

        static int Num(string dict, string key)
        {
            var m = Regex.Match(dict, "/" + key + @"\s+(\d+)(?!\s+\d+\s+R)");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        /// <summary>
        /// Only length:pages and images[n]/Width, Height, bpc and colorspaceid are answered here,
        /// and any other path throws ArgumentException, while pCOS in TET answers many more paths.
        /// colorspaceid here is 1 for a DeviceRGB image and 0 otherwise, not an index into the
        /// colorspaces array as in pCOS.
        /// </summary>
        public double pcos_get_number(int doc, string path)
        {
            var d = m_docs[doc];
            if (path == "length:pages") return d.Pages.Count;
            var m = Regex.Match(path, @"^images\[(\d+)\]/(\w+)$");
            if (!m.Success) throw new ArgumentException("unknown pCOS path " + path);
            var img = d.Images[int.Parse(m.Groups[1].Value)];
            switch (m.Groups[2].Value)
            {
                case "Width": return img.Width;
                case "Height": return img.Height;
                case "bpc": return img.Bpc;
                case "colorspaceid": return img.Comps == 3 ? 1 : 0;
                default: throw new ArgumentException("unknown pCOS path " + path);
            }
        }

        /// <summary>
        /// The option list is ignored here, as in open_document, while TET reads the options given
        /// for a page.
        /// </summary>
        public int open_page(int doc, int pagenumber, string optlist)
        {
            var d = m_docs[doc];
            if (pagenumber < 1 || pagenumber > d.Pages.Count) return -1;
            var page = d.Pages[pagenumber - 1];
            var ids = new Queue<int>();
            string xobj = SubDict(d, SubDict(d, page.Dict, "Resources"), "XObject");
            foreach (Match r in Regex.Matches(xobj, @"/[^\s/]+\s+(\d+)\s+\d+\s+R"))
            {
                var o = Get(d, int.Parse(r.Groups[1].Value));
                if (o == null || o.Stream == null || !Regex.IsMatch(o.Dict, @"/Subtype\s*/Image")) continue;
                int id = d.Images.FindIndex(i => i.Obj == o);
                if (id < 0)
                {
                    d.Images.Add(new Img { Obj = o, Width = Num(o.Dict, "Width"), Height = Num(o.Dict, "Height"), Bpc = Num(o.Dict, "BitsPerComponent"), Comps = Regex.IsMatch(o.Dict, "/DeviceRGB") ? 3 : 1 });
                    id = d.Images.Count - 1;
                }
                ids.Enqueue(id);
            }
            m_pages.Add(new Page { Doc = doc, Images = ids });
            return m_pages.Count - 1;
        }

        /// <summary>
        /// Only imageid is set here, while TET also fills in where the image is placed on the page
        /// (position, size and angles).
        /// </summary>
        public int get_image_info(int page)
        {
            var p = m_pages[page];
            if (p == null || p.Images.Count == 0) return -1;
            imageid = p.Images.Dequeue();
            return 1;
        }

        public byte[] get_image_data(int doc, int imageid, string optlist)
        {
            Encode(m_docs[doc].Images[imageid], out var bytes, out _);
            return bytes;
        }

        public int write_image_file(int doc, int imageid, string optlist)
        {
            var m = Regex.Match(optlist ?? "", @"filename=\{([^}]*)\}");
            if (!m.Success) throw new ArgumentException("filename missing");
            Encode(m_docs[doc].Images[imageid], out var bytes, out var ext);
            if (bytes == null) return -1;
            File.WriteAllBytes(m.Groups[1].Value + ext, bytes);
            return ext == ".jpg" ? 20 : 40;
        }

        static void Encode(Img img, out byte[] bytes, out string ext)
        {
            bytes = null; ext = null;
            string d = img.Obj.Dict;
            if (Regex.IsMatch(d, "/DCTDecode")) { bytes = img.Obj.Stream; ext = ".jpg"; return; }
            if (!Regex.IsMatch(d, "/FlateDecode") || img.Bpc != 8) return;
            byte[] px;
            using (var z = new DeflateStream(new MemoryStream(img.Obj.Stream, 2, img.Obj.Stream.Length - 2), CompressionMode.Decompress))
            using (var ms = new MemoryStream()) { z.CopyTo(ms); px = ms.ToArray(); }
            if (px.Length < img.Width * img.Height * img.Comps) return;
            using (var bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb))
            {
                for (int y = 0; y < img.Height; y++)
                    for (int x = 0; x < img.Width; x++)
                    {
                        int i = (y * img.Width + x) * img.Comps;
                        bmp.SetPixel(x, y, img.Comps == 3 ? Color.FromArgb(px[i], px[i + 1], px[i + 2]) : Color.FromArgb(px[i], px[i], px[i]));
                    }
                using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); bytes = ms.ToArray(); }
            }
            ext = ".png";
        }

        public void close_page(int page) { m_pages[page] = null; }
        public void close_document(int doc) { m_docs[doc] = null; }
        public void Dispose() { m_docs.Clear(); m_pages.Clear(); }
    }
}
