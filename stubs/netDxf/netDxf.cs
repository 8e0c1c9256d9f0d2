// Stand-in for the netDxf library (not served by the package registry). Holds only the members
// the suite calls (DxfDocument, Vector3f, AciColor, Layer, Point, Text, DxfVersion) and writes a
// plain ASCII DXF (R12 or R2000) with a LAYER table, POINT and TEXT entities.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// This stub picks the colour index only among the seven standard colours 1 to 7, by squared
    /// RGB distance. For example, (200, 40, 40) is 55²+40²+40² = 6225 from red and gets 1, and
    /// orange (255, 165, 0) gets 2, yellow. netDxf itself searches its whole indexed palette, so
    /// such shades get indexes of their own there.
    /// </summary>
    public struct Vector3f
    {
        public float X, Y, Z;
        public Vector3f(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    /// <summary>AutoCAD Color Index; built from an RGB color, nearest of the 7 standard colours.</summary>
    public class AciColor
    {
        public short Index { get; }
        public AciColor(short index) { Index = index; }
        public AciColor(System.Drawing.Color color)
        {
            int[][] std = { new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 },
                            new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 } };
            int best = 0, dmin = int.MaxValue;
            for (int i = 0; i < std.Length; i++)
            {
                int dr = color.R - std[i][0], dg = color.G - std[i][1], db = color.B - std[i][2];
                int d = dr * dr + dg * dg + db * db;
                if (d < dmin) { dmin = d; best = i; }
            }
            Index = (short)(best + 1);
        }
        public static AciColor ByLayer => new AciColor(256);
    }

    public class DxfDocument
    {
        private readonly List<EntityObject> m_entities = new List<EntityObject>();
        public IList<EntityObject> Entities => m_entities;

        public void AddEntity(EntityObject entity) { m_entities.Add(entity); }

        public void Save(string file, DxfVersion version)
        {
            using (var w = new StreamWriter(file, false, Encoding.ASCII))
                new DxfWriter(w, version == DxfVersion.AutoCad12).Write(m_entities);
        }
    }

    internal class DxfWriter
    {
        private readonly TextWriter m_w;
        private readonly bool m_r12;
        private int m_handle = 0x20;

        public DxfWriter(TextWriter w, bool r12) { m_w = w; m_r12 = r12; }

        private void G(int code, object value)
        {
            string s = value is double d ? d.ToString("0.0###########", CultureInfo.InvariantCulture)
                     : value is float f ? ((double)f).ToString("0.0###########", CultureInfo.InvariantCulture)
                     : value.ToString();
            m_w.Write(code.ToString().PadLeft(3) + "\r\n" + s + "\r\n");
        }
        private string Handle() => (m_handle++).ToString("X");
        private void Sub(string marker) { if (!m_r12) G(100, marker); }
        private void Table(string name)
        {
            G(0, "TABLE"); G(2, name);
            if (!m_r12) { G(5, Handle()); G(330, "0"); }
            Sub("AcDbSymbolTable");
        }
        private void Obj(string type, string owner = null)
        {
            G(0, type);
            if (!m_r12) { G(5, Handle()); if (owner != null) G(330, owner); }
        }

        public void Write(List<EntityObject> entities)
        {
            var layers = new List<string> { "0" };
            foreach (var e in entities)
                if (!layers.Contains(e.Layer.Name)) layers.Add(e.Layer.Name);

            G(0, "SECTION"); G(2, "HEADER");
            G(9, "$ACADVER"); G(1, m_r12 ? "AC1009" : "AC1015");
            if (!m_r12) { G(9, "$HANDSEED"); G(5, "FFFF"); }
            G(0, "ENDSEC");

            G(0, "SECTION"); G(2, "TABLES");
            Table("LTYPE"); G(70, 1);
            Obj("LTYPE"); Sub("AcDbSymbolTableRecord"); Sub("AcDbLinetypeTableRecord");
            G(2, "CONTINUOUS"); G(70, 0); G(3, "Solid line"); G(72, 65); G(73, 0); G(40, 0.0);
            G(0, "ENDTAB");
            Table("LAYER"); G(70, layers.Count);
            foreach (string l in layers)
            {
                Obj("LAYER"); Sub("AcDbSymbolTableRecord"); Sub("AcDbLayerTableRecord");
                G(2, l); G(70, 0); G(62, 7); G(6, "CONTINUOUS");
            }
            G(0, "ENDTAB");
            string ms = null, ps = null;
            if (!m_r12)
            {
                Table("BLOCK_RECORD"); G(70, 2);
                G(0, "BLOCK_RECORD"); ms = Handle(); G(5, ms); Sub("AcDbSymbolTableRecord"); Sub("AcDbBlockTableRecord"); G(2, "*Model_Space");
                G(0, "BLOCK_RECORD"); ps = Handle(); G(5, ps); Sub("AcDbSymbolTableRecord"); Sub("AcDbBlockTableRecord"); G(2, "*Paper_Space");
                G(0, "ENDTAB");
            }
            G(0, "ENDSEC");

            if (!m_r12)
            {
                G(0, "SECTION"); G(2, "BLOCKS");
                foreach (var b in new[] { new[] { "*Model_Space", ms }, new[] { "*Paper_Space", ps } })
                {
                    Obj("BLOCK", b[1]); Sub("AcDbEntity"); G(8, "0"); Sub("AcDbBlockBegin");
                    G(2, b[0]); G(70, 0); G(10, 0.0); G(20, 0.0); G(30, 0.0); G(3, b[0]); G(1, "");
                    Obj("ENDBLK", b[1]); Sub("AcDbEntity"); G(8, "0"); Sub("AcDbBlockEnd");
                }
                G(0, "ENDSEC");
            }

            G(0, "SECTION"); G(2, "ENTITIES");
            foreach (var e in entities)
            {
                Obj(e.DxfName, ms); Sub("AcDbEntity"); G(8, e.Layer.Name);
                if (e.Color != null) G(62, e.Color.Index);
                e.WriteData(G, Sub);
            }
            G(0, "ENDSEC");

            if (!m_r12)
            {
                G(0, "SECTION"); G(2, "OBJECTS");
                G(0, "DICTIONARY"); G(5, Handle()); G(330, "0"); Sub("AcDbDictionary");
                G(0, "ENDSEC");
            }
            G(0, "EOF");
        }
    }
}

namespace netDxf.Header
{
    public enum DxfVersion { AutoCad12, AutoCad2000 }
}

namespace netDxf.Tables
{
    public class Layer
    {
        public string Name { get; }
        public Layer(string name) { Name = name; }
    }
}

namespace netDxf.Blocks
{
    /// <summary>Named only by a using directive of the callers.</summary>
    public class Block
    {
    }
}

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public netDxf.Tables.Layer Layer { get; set; } = new netDxf.Tables.Layer("0");
        public AciColor Color { get; set; }
        internal abstract string DxfName { get; }
        internal abstract void WriteData(System.Action<int, object> g, System.Action<string> sub);
    }

    public class Point : EntityObject
    {
        public Vector3f Location { get; set; }
        public Point(Vector3f location) { Location = location; }
        internal override string DxfName => "POINT";
        internal override void WriteData(System.Action<int, object> g, System.Action<string> sub)
        {
            sub("AcDbPoint");
            g(10, Location.X); g(20, Location.Y); g(30, Location.Z);
        }
    }

    public class Text : EntityObject
    {
        public string Value { get; set; }
        public Vector3f BasePoint { get; set; }
        public float Height { get; set; }
        public Text(string text, Vector3f basePoint, float height) { Value = text; BasePoint = basePoint; Height = height; }
        internal override string DxfName => "TEXT";
        internal override void WriteData(System.Action<int, object> g, System.Action<string> sub)
        {
            sub("AcDbText");
            g(10, BasePoint.X); g(20, BasePoint.Y); g(30, BasePoint.Z);
            g(40, Height); g(1, Value ?? "");
            sub("AcDbText");
        }
    }
}
