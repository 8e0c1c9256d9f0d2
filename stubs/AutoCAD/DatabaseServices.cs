// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices (acdbmgd): an in-memory drawing database with
// symbol tables, entities kept by ObjectId and handle, transactions that commit or abort, and XData.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    public enum DxfCode
    {
        Invalid = -9999, Operator = -4, Start = 0, Text = 1, BlockName = 2, LayerName = 8, Color = 62,
        ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001, ExtendedDataControlString = 1002,
        ExtendedDataLayerName = 1003, ExtendedDataReal = 1040, ExtendedDataInteger16 = 1070, ExtendedDataInteger32 = 1071
    }

    public enum LineWeight { ByLayer = -1, ByBlock = -2, ByLineWeightDefault = -3, LineWeight000 = 0, LineWeight025 = 25, LineWeight030 = 30, LineWeight050 = 50, LineWeight070 = 70, LineWeight100 = 100 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X");
    }

    /// <summary>Identifies an object in any open database; the value is also its handle.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        internal static long s_next = 0x100;
        internal static readonly Dictionary<long, Database> s_owner = new Dictionary<long, Database>();
        readonly long m_id;
        internal ObjectId(long id) { m_id = id; }
        public ObjectId(IntPtr oldId) { m_id = oldId.ToInt64(); }
        public static ObjectId Null => new ObjectId(0L);
        public bool IsNull => m_id == 0;
        public IntPtr OldIdPtr => new IntPtr(m_id);
        public long OldId => m_id;
        /// <summary>
        /// Here the handle is the id itself, and ids are numbered across all databases, whereas
        /// AutoCAD's handle is a per-database value separate from the ObjectId.
        /// </summary>
        public Handle Handle => new Handle(m_id);
        public Database Database { get { Database db; lock (s_owner) s_owner.TryGetValue(m_id, out db); return db; } }
        internal DBObject Object { get { var db = Database; return db == null ? null : db.Find(m_id); } }
        public bool IsValid => Object != null;
        public bool IsErased { get { var o = Object; return o != null && o.IsErased; } }
        public RXClass ObjectClass { get { var o = Object; return o == null ? null : RXClass.GetClass(o.GetType()); } }
        /// <summary>
        /// This works with no transaction here and opens the object directly; AutoCAD's
        /// ObjectId.GetObject needs a top transaction and throws without one.
        /// </summary>
        public DBObject GetObject(OpenMode mode) => Database.TransactionManager.GetObject(this, mode, false);
        public bool Equals(ObjectId o) => o.m_id == m_id;
        public override bool Equals(object o) => o is ObjectId id && id.m_id == m_id;
        public override int GetHashCode() => m_id.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.m_id == b.m_id;
        public static bool operator !=(ObjectId a, ObjectId b) => a.m_id != b.m_id;
        public override string ToString() => "(" + m_id + ")";
    }

    public class ObjectIdCollection : IEnumerable<ObjectId>
    {
        readonly List<ObjectId> m_ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) { m_ids.AddRange(ids); }
        public int Add(ObjectId id) { m_ids.Add(id); return m_ids.Count - 1; }
        public bool Contains(ObjectId id) => m_ids.Contains(id);
        public void Remove(ObjectId id) { m_ids.Remove(id); }
        public int Count => m_ids.Count;
        public ObjectId this[int i] => m_ids[i];
        public IEnumerator<ObjectId> GetEnumerator() => m_ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_ids.GetEnumerator();
    }

    public class DBObjectCollection : IEnumerable, IDisposable
    {
        readonly List<DBObject> m_items = new List<DBObject>();
        public int Add(DBObject o) { m_items.Add(o); return m_items.Count - 1; }
        public int Count => m_items.Count;
        public DBObject this[int i] => m_items[i];
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
        public void Dispose() { }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public TypedValue(int typeCode) : this(typeCode, null) { }
        public short TypeCode { get; }
        public object Value { get; }
        public override string ToString() => "(" + TypeCode + "," + Value + ")";
    }

    public sealed class ResultBuffer : IEnumerable, IDisposable
    {
        readonly List<TypedValue> m_values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { m_values.AddRange(values); }
        public void Add(TypedValue value) { m_values.Add(value); }
        public void Add(object value) { m_values.Add((TypedValue)value); }
        public TypedValue[] AsArray() => m_values.ToArray();
        public IEnumerator GetEnumerator() => m_values.GetEnumerator();
        public void Dispose() { }
        public override string ToString() => "(" + string.Concat(m_values.Select(v => v.ToString())) + ")";
    }

    /// <summary>Base of every object kept in a database.</summary>
    public abstract class DBObject : GraphicsInterface.Drawable
    {
        internal Database m_db;
        internal long m_id;
        internal bool m_erased, m_write, m_newObject = true;
        internal ObjectId m_owner;
        List<TypedValue> m_xdata;

        public ObjectId ObjectId => new ObjectId(m_id);
        public ObjectId Id => ObjectId;
        public Handle Handle => new Handle(m_id);
        public ObjectId OwnerId => m_owner;
        public Database Database => m_db;
        public bool IsErased => m_erased;
        public bool IsWriteEnabled => m_write || m_db == null;
        public bool IsNewObject => m_newObject;

        public event EventHandler Modified;
        internal void RaiseModified() { Modified?.Invoke(this, EventArgs.Empty); }

        /// <summary>Throws as AutoCAD does when a resident object is changed without being open for write.</summary>
        protected internal void AssertWriteEnabled()
        {
            if (!IsWriteEnabled) throw new AcException(ErrorStatus.NotOpenForWrite);
        }

        /// <summary>XData of every application; setting it replaces the sections of the applications it names.</summary>
        public ResultBuffer XData
        {
            get { return m_xdata == null || m_xdata.Count == 0 ? null : new ResultBuffer(m_xdata.ToArray()); }
            set
            {
                AssertWriteEnabled();
                var given = value == null ? new TypedValue[0] : value.AsArray();
                var apps = new HashSet<string>(given.Where(v => v.TypeCode == (short)DxfCode.ExtendedDataRegAppName).Select(v => Convert.ToString(v.Value)), StringComparer.OrdinalIgnoreCase);
                var kept = new List<TypedValue>();
                bool skip = false;
                foreach (var v in m_xdata ?? new List<TypedValue>())
                {
                    if (v.TypeCode == (short)DxfCode.ExtendedDataRegAppName) skip = apps.Contains(Convert.ToString(v.Value));
                    if (!skip) kept.Add(v);
                }
                foreach (var v in given)
                {
                    // an application section with only its name removes that application's data
                    kept.Add(v);
                }
                m_xdata = Strip(kept);
            }
        }

        static List<TypedValue> Strip(List<TypedValue> all)
        {
            var res = new List<TypedValue>();
            for (int i = 0; i < all.Count; i++)
            {
                bool lone = all[i].TypeCode == (short)DxfCode.ExtendedDataRegAppName && (i + 1 == all.Count || all[i + 1].TypeCode == (short)DxfCode.ExtendedDataRegAppName);
                if (!lone) res.Add(all[i]);
            }
            return res;
        }

        public ResultBuffer GetXDataForApplication(string app)
        {
            if (m_xdata == null) return null;
            var res = new List<TypedValue>();
            bool take = false;
            foreach (var v in m_xdata)
            {
                if (v.TypeCode == (short)DxfCode.ExtendedDataRegAppName) take = string.Equals(Convert.ToString(v.Value), app, StringComparison.OrdinalIgnoreCase);
                if (take) res.Add(v);
            }
            return res.Count == 0 ? null : new ResultBuffer(res.ToArray());
        }

        public void UpgradeOpen()
        {
            if (m_write) return;
            if (this is Entity e && m_db != null && e.OnLockedLayer) throw new AcException(ErrorStatus.OnLockedLayer);
            m_db?.TransactionManager.Snapshot(this);
            m_write = true;
        }

        public void DowngradeOpen() { m_write = false; }

        public void Erase() { Erase(true); }

        public void Erase(bool erasing)
        {
            AssertWriteEnabled();
            m_erased = erasing;
        }

        public override void Dispose() { }

        internal virtual string DxfName => DxfNameOf(GetType());

        internal static string DxfNameOf(Type t)
        {
            switch (t.Name)
            {
                case "Polyline": return "LWPOLYLINE";
                case "DBText": return "TEXT";
                case "DBPoint": return "POINT";
                case "BlockReference": return "INSERT";
                case "RasterImage": return "IMAGE";
                case "Face": return "3DFACE";
                case "RasterImageDef": return "IMAGEDEF";
                case "DBDictionary": return "DICTIONARY";
                default: return t.Name.ToUpperInvariant();
            }
        }

        internal virtual DBObject CloneShallow() => (DBObject)MemberwiseClone();

        internal void RestoreFrom(DBObject snap)
        {
            for (var t = GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.FieldType != typeof(EventHandler)) f.SetValue(this, f.GetValue(snap));
        }
    }

    /// <summary>A drawable object of a block (model space or a block definition).</summary>
    public abstract class Entity : DBObject
    {
        string m_layer;
        short m_color = 256;
        string m_linetype = "ByLayer";
        LineWeight m_weight = LineWeight.ByLayer;

        public string Layer
        {
            get { return m_layer ?? "0"; }
            set
            {
                AssertWriteEnabled();
                if (m_db != null && !m_db.Layers.Has(value)) throw new AcException(ErrorStatus.KeyNotFound);
                m_layer = value;
            }
        }
        public ObjectId LayerId => m_db == null ? ObjectId.Null : m_db.Layers[Layer];
        internal bool OnLockedLayer { get { var l = m_db?.Find(LayerId.OldId) as LayerTableRecord; return l != null && l.IsLocked; } }
        public short ColorIndex { get { return m_color; } set { AssertWriteEnabled(); m_color = value; } }
        public Colors.Color Color
        {
            get { return Colors.Color.FromColorIndex(m_color == 256 ? Colors.ColorMethod.ByLayer : m_color == 0 ? Colors.ColorMethod.ByBlock : Colors.ColorMethod.ByAci, m_color); }
            // Only the colour index is stored, so a true colour from FromRgb (index -1) comes back
            // as ACI -1, whereas AutoCAD keeps the RGB value.
            set { AssertWriteEnabled(); m_color = value.ColorIndex; }
        }
        public string Linetype { get { return m_linetype; } set { AssertWriteEnabled(); m_linetype = value; } }
        public LineWeight LineWeight { get { return m_weight; } set { AssertWriteEnabled(); m_weight = value; } }
        /// <summary>
        /// This and the other settable auto-properties of the entity and record classes here change
        /// with no open-for-write check, unlike AutoCAD, which throws NotOpenForWrite for an object
        /// open only for read.
        /// </summary>
        public bool Visible { get; set; } = true;
        public ObjectId BlockId => OwnerId;
        public void SetDatabaseDefaults() { SetDatabaseDefaults(Application_Db()); }
        /// <summary>
        /// Only the layer is set; AutoCAD also copies the database's current colour, linetype,
        /// lineweight and other entity defaults.
        /// </summary>
        public void SetDatabaseDefaults(Database db) { if (db != null) m_layer = db.ClayerName; }
        static Database Application_Db() => HostServices.WorkingDatabase;
        internal void DefaultLayer(Database db) { if (m_layer == null) m_layer = db.ClayerName; }

        /// <summary>
        /// Subclasses that do not override this (Face, Hatch) keep their geometry unchanged here,
        /// unlike AutoCAD, which transforms them.
        /// </summary>
        public virtual void TransformBy(Matrix3d m) { AssertWriteEnabled(); }

        /// <summary>
        /// Only BlockReference overrides this, so every other entity throws InvalidInput here;
        /// AutoCAD also explodes, for example, polylines into lines and arcs.
        /// </summary>
        public virtual void Explode(DBObjectCollection entitySet) { throw new AcException(ErrorStatus.InvalidInput); }

        public virtual Extents3d GeometricExtents
        {
            get
            {
                var pts = Points().ToList();
                if (pts.Count == 0) throw new AcException(ErrorStatus.InvalidInput);
                return new Extents3d(new Point3d(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)), new Point3d(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z)));
            }
        }
        internal virtual IEnumerable<Point3d> Points() { yield break; }

        internal Entity CopyForBlock()
        {
            var c = (Entity)CloneShallow();
            c.m_db = null; c.m_id = 0; c.m_write = false; c.m_erased = false; c.m_newObject = true; c.m_owner = ObjectId.Null;
            return c;
        }
    }

    public abstract class Curve : Entity
    {
        public virtual Point3d StartPoint { get; set; }
        public virtual Point3d EndPoint { get; set; }
        public virtual double Area => 0;
        public virtual bool Closed { get; set; }
    }

    public class Line : Curve
    {
        public Line() { }
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public double Length => StartPoint.DistanceTo(EndPoint);
        public override void TransformBy(Matrix3d m) { base.TransformBy(m); StartPoint = StartPoint.TransformBy(m); EndPoint = EndPoint.TransformBy(m); }
        internal override IEnumerable<Point3d> Points() { yield return StartPoint; yield return EndPoint; }
    }

    public class Circle : Curve
    {
        Point3d m_center; double m_radius;
        public Circle() { }
        /// <summary>
        /// The normal argument is dropped and Normal is always the Z axis, unlike AutoCAD, which
        /// keeps the given normal.
        /// </summary>
        public Circle(Point3d center, Vector3d normal, double radius) { m_center = center; m_radius = radius; }
        public Point3d Center { get { return m_center; } set { AssertWriteEnabled(); m_center = value; } }
        public double Radius { get { return m_radius; } set { AssertWriteEnabled(); if (value <= 0) throw new AcException(ErrorStatus.InvalidInput); m_radius = value; } }
        public Vector3d Normal => Vector3d.ZAxis;
        public override double Area => Math.PI * m_radius * m_radius;
        public override bool Closed { get { return true; } set { } }
        public override void TransformBy(Matrix3d m) { base.TransformBy(m); m_center = m_center.TransformBy(m); }
        internal override IEnumerable<Point3d> Points() { yield return m_center + new Vector3d(-m_radius, -m_radius, 0); yield return m_center + new Vector3d(m_radius, m_radius, 0); }
    }

    /// <summary>Lightweight polyline: 2D vertices at one elevation.</summary>
    public class Polyline : Curve
    {
        List<Point2d> m_pts = new List<Point2d>();
        public Polyline() { }
        public Polyline(int vertices) { }
        public int NumberOfVertices => m_pts.Count;
        public double Elevation { get; set; }
        public double ConstantWidth { get; set; }
        /// <summary>
        /// The bulge and widths are dropped, so every segment is straight for Area, Length and
        /// extents; AutoCAD keeps arc segments and vertex widths.
        /// </summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) { AssertWriteEnabled(); m_pts.Insert(index, pt); }
        public void RemoveVertexAt(int index) { AssertWriteEnabled(); m_pts.RemoveAt(index); }
        public void SetPointAt(int index, Point2d pt) { AssertWriteEnabled(); m_pts[index] = pt; }
        public Point2d GetPoint2dAt(int index) => m_pts[index];
        public Point3d GetPoint3dAt(int index) => new Point3d(m_pts[index].X, m_pts[index].Y, Elevation);
        /// <summary>
        /// Setting StartPoint or EndPoint is ignored here; in AutoCAD it moves the first or last
        /// vertex.
        /// </summary>
        public override Point3d StartPoint { get { return GetPoint3dAt(0); } set { } }
        public override Point3d EndPoint { get { return GetPoint3dAt(m_pts.Count - 1); } set { } }
        public override double Area
        {
            get
            {
                double a = 0;
                for (int i = 0; i < m_pts.Count; i++) { var p = m_pts[i]; var q = m_pts[(i + 1) % m_pts.Count]; a += p.X * q.Y - q.X * p.Y; }
                return Math.Abs(a) / 2;
            }
        }
        public double Length
        {
            get
            {
                double l = 0;
                int n = Closed ? m_pts.Count : m_pts.Count - 1;
                for (int i = 0; i < n; i++) l += m_pts[i].GetDistanceTo(m_pts[(i + 1) % m_pts.Count]);
                return l;
            }
        }
        public override void TransformBy(Matrix3d m)
        {
            base.TransformBy(m);
            for (int i = 0; i < m_pts.Count; i++) m_pts[i] = new Point3d(m_pts[i].X, m_pts[i].Y, Elevation).TransformBy(m).Convert2d();
        }
        internal override IEnumerable<Point3d> Points() { for (int i = 0; i < m_pts.Count; i++) yield return GetPoint3dAt(i); }
        internal override DBObject CloneShallow() { var c = (Polyline)MemberwiseClone(); c.m_pts = new List<Point2d>(m_pts); return c; }
    }

    public class DBText : Entity
    {
        public DBText() { }
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public ObjectId TextStyleId { get; set; }
        public override void TransformBy(Matrix3d m) { base.TransformBy(m); Position = Position.TransformBy(m); }
        internal override IEnumerable<Point3d> Points() { yield return Position; }
    }

    public class DBPoint : Entity
    {
        public DBPoint() { }
        public DBPoint(Point3d position) { Position = position; }
        public Point3d Position { get; set; }
        public override void TransformBy(Matrix3d m) { base.TransformBy(m); Position = Position.TransformBy(m); }
        internal override IEnumerable<Point3d> Points() { yield return Position; }
    }

    /// <summary>A 3D face with three or four corners.</summary>
    public class Face : Entity
    {
        readonly Point3d[] m_v = new Point3d[4];
        public Face() { }
        /// <summary>
        /// The edge visibility flags are ignored here; AutoCAD stores one per edge.
        /// </summary>
        public Face(Point3d p0, Point3d p1, Point3d p2, Point3d p3, bool e0, bool e1, bool e2, bool e3) { m_v[0] = p0; m_v[1] = p1; m_v[2] = p2; m_v[3] = p3; }
        public Point3d GetVertexAt(short i) => m_v[i];
        public void SetVertexAt(short i, Point3d p) { AssertWriteEnabled(); m_v[i] = p; }
        internal override IEnumerable<Point3d> Points() => m_v;
    }

    public enum HatchPatternType { UserDefined = 0, PreDefined = 1, CustomDefined = 2 }
    [Flags] public enum HatchLoopTypes { Default = 0, External = 1, Polyline = 2, Derived = 4, Textbox = 8, Outermost = 16 }

    public class Hatch : Entity
    {
        readonly List<ObjectId> m_loops = new List<ObjectId>();
        public HatchPatternType PatternType { get; private set; }
        public string PatternName { get; private set; } = "";
        public double PatternScale { get; set; } = 1;
        public double PatternAngle { get; set; }
        public bool Associative { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Elevation { get; set; }
        public int NumberOfLoops => m_loops.Count;
        public void SetHatchPattern(HatchPatternType type, string name) { AssertWriteEnabled(); PatternType = type; PatternName = name; }
        /// <summary>
        /// The loop type is ignored and a loop is kept only as its boundary ids; EvaluateHatch
        /// below does nothing, unlike AutoCAD, which computes the hatch from its loops.
        /// </summary>
        public void AppendLoop(HatchLoopTypes type, ObjectIdCollection ids) { AssertWriteEnabled(); m_loops.AddRange(ids); }
        public void EvaluateHatch(bool underEstimateNumLines) { }
        /// <summary>
        /// This sums the areas of the boundary curves, so an inner loop adds area rather than being
        /// subtracted as in AutoCAD's hatch area.
        /// </summary>
        public double Area => m_loops.Select(id => id.Object as Curve).Where(c => c != null).Sum(c => c.Area);
    }

    public class BlockReference : Entity
    {
        Point3d m_pos;
        public BlockReference(Point3d position, ObjectId blockTableRecord) { m_pos = position; BlockTableRecord = blockTableRecord; }
        public Point3d Position { get { return m_pos; } set { AssertWriteEnabled(); m_pos = value; } }
        public ObjectId BlockTableRecord { get; }
        public string Name => (BlockTableRecord.Object as BlockTableRecord)?.Name ?? "";
        public double Rotation { get; set; }
        public override void TransformBy(Matrix3d m) { base.TransformBy(m); m_pos = m_pos.TransformBy(m); }
        internal override IEnumerable<Point3d> Points() { yield return m_pos; }

        /// <summary>Copies of the block's entities moved to the insertion point (not added to any database).</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            var btr = BlockTableRecord.Object as BlockTableRecord;
            if (btr == null) throw new AcException(ErrorStatus.NullObjectId);
            // Only the offset to the insertion point is applied, so Rotation has no effect here,
            // unlike AutoCAD, which applies the block reference's full transform.
            var move = Matrix3d.Displacement(m_pos - btr.Origin);
            foreach (var id in btr)
            {
                var e = id.Object as Entity;
                if (e == null) continue;
                var c = e.CopyForBlock();
                c.m_db = null; c.m_id = 0; c.m_owner = ObjectId.Null; c.m_newObject = true; c.m_write = false;
                c.TransformBy(move);
                entitySet.Add(c);
            }
        }
    }

    public class RasterImageDef : DBObject
    {
        public const string ImageDictionaryName = "ACAD_IMAGE_DICT";
        public string SourceFileName { get; set; } = "";
        public string ActiveFileName => SourceFileName;
        public bool IsLoaded { get; private set; }
        public Vector2d Size { get; private set; }
        /// <summary>
        /// This is fixed at 1 by 1 here; AutoCAD takes it from the image file.
        /// </summary>
        public Vector2d ResolutionMMPerPixel => new Vector2d(1, 1);

        /// <summary>Reads the pixel size of the image file (no pixels are kept).</summary>
        public void Load()
        {
            if (!System.IO.File.Exists(SourceFileName)) throw new AcException(ErrorStatus.FileNotFound);
            try { using (var img = System.Drawing.Image.FromFile(SourceFileName)) Size = new Vector2d(img.Width, img.Height); }
            catch (OutOfMemoryException) { throw new AcException(ErrorStatus.InvalidInput); }
            IsLoaded = true;
        }
        public void Unload(bool modifyDatabase) { IsLoaded = false; }

        public static ObjectId GetImageDictionary(Database db)
        {
            var nod = (DBDictionary)db.NamedObjectsDictionaryId.Object;
            return nod.Contains(ImageDictionaryName) ? nod.GetAt(ImageDictionaryName) : ObjectId.Null;
        }

        public static ObjectId CreateImageDictionary(Database db)
        {
            var id = GetImageDictionary(db);
            if (!id.IsNull) return id;
            var nod = (DBDictionary)db.NamedObjectsDictionaryId.Object;
            return nod.Put(ImageDictionaryName, new DBDictionary());
        }
    }

    public class RasterImage : Entity
    {
        public ObjectId ImageDefId { get; set; }
        public CoordinateSystem3d Orientation { get; set; } = new CoordinateSystem3d(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
        public bool ShowImage { get; set; } = true;
        public bool ImageTransparency { get; set; }
        public void AssociateRasterDef(RasterImageDef def) { AssertWriteEnabled(); ImageDefId = def.ObjectId; }
        public Point3d Position => Orientation.Origin;
        public override void TransformBy(Matrix3d m)
        {
            base.TransformBy(m);
            var o = Orientation.Origin.TransformBy(m);
            Orientation = new CoordinateSystem3d(o, Orientation.Origin.Add(Orientation.Xaxis).TransformBy(m) - o, Orientation.Origin.Add(Orientation.Yaxis).TransformBy(m) - o);
        }
        internal override IEnumerable<Point3d> Points() { var o = Orientation; yield return o.Origin; yield return o.Origin + o.Xaxis + o.Yaxis; }
    }

    /// <summary>Named objects by key.</summary>
    public class DBDictionary : DBObject, IEnumerable
    {
        readonly Dictionary<string, ObjectId> m_items = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        public bool Contains(string key) => m_items.TryGetValue(key, out var id) && !id.IsErased;
        public ObjectId GetAt(string key) { if (!Contains(key)) throw new AcException(ErrorStatus.KeyNotFound); return m_items[key]; }
        public ObjectId SetAt(string key, DBObject value) { AssertWriteEnabled(); return Put(key, value); }
        internal ObjectId Put(string key, DBObject value)
        {
            if (value.m_db == null) m_db.AddObject(value, ObjectId);
            m_items[key] = value.ObjectId;
            return value.ObjectId;
        }
        public int Count => m_items.Count;
        /// <summary>
        /// This yields KeyValuePair&lt;string, ObjectId&gt; entries, whereas AutoCAD's dictionary
        /// enumerator yields DBDictionaryEntry values.
        /// </summary>
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    /// <summary>Draw order of a block: the order of its entity list.</summary>
    public class DrawOrderTable : DBObject
    {
        internal BlockTableRecord m_block;
        /// <summary>
        /// Draw order is the block's own entity list, so a move also changes the order in which the
        /// block enumerates; AutoCAD keeps draw order apart from that list.
        /// </summary>
        public void MoveToBottom(ObjectIdCollection ids) { AssertWriteEnabled(); foreach (var id in ids) if (m_block.m_ids.Remove(id)) m_block.m_ids.Insert(0, id); }
        public void MoveToTop(ObjectIdCollection ids) { AssertWriteEnabled(); foreach (var id in ids) if (m_block.m_ids.Remove(id)) m_block.m_ids.Add(id); }
        public ObjectIdCollection GetFullDrawOrder(byte honorSortentsMask) => new ObjectIdCollection(m_block.m_ids.ToArray());
    }

    public abstract class SymbolTableRecord : DBObject
    {
        string m_name = "";
        public string Name
        {
            get { return m_name; }
            set
            {
                AssertWriteEnabled();
                if (string.IsNullOrEmpty(value) || value.IndexOfAny("<>/\\\":;?*|,=`".ToCharArray(), 1) >= 0 || value.IndexOfAny("<>/\\\":;?|,=`".ToCharArray()) == 0) throw new AcException(ErrorStatus.InvalidInput);
                if (m_db != null && !string.Equals(value, m_name, StringComparison.OrdinalIgnoreCase) && ((SymbolTable)m_owner.Object).Has(value)) throw new AcException(ErrorStatus.DuplicateRecordName);
                m_name = value;
            }
        }
    }

    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal readonly List<ObjectId> m_ids = new List<ObjectId>();
        IEnumerable<SymbolTableRecord> Live => m_ids.Select(i => i.Object as SymbolTableRecord).Where(r => r != null && !r.IsErased);
        public bool Has(string name) => Live.Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        public bool Has(ObjectId id) => Live.Any(r => r.ObjectId == id);
        public ObjectId this[string name]
        {
            get
            {
                var r = Live.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (r == null) throw new AcException(ErrorStatus.KeyNotFound);
                return r.ObjectId;
            }
        }
        public ObjectId Add(SymbolTableRecord record)
        {
            AssertWriteEnabled();
            if (string.IsNullOrEmpty(record.Name)) throw new AcException(ErrorStatus.InvalidInput);
            if (Has(record.Name)) throw new AcException(ErrorStatus.DuplicateRecordName);
            if (record.m_db != null) throw new AcException(ErrorStatus.AlreadyInDb);
            m_db.AddObject(record, ObjectId);
            m_ids.Add(record.ObjectId);
            return record.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() => m_ids.Where(i => !i.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayerTable : SymbolTable { }
    public class BlockTable : SymbolTable { }
    public class RegAppTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }

    public class LayerTableRecord : SymbolTableRecord
    {
        Colors.Color m_color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        bool m_frozen, m_locked, m_off, m_hidden;
        public Colors.Color Color { get { return m_color; } set { AssertWriteEnabled(); m_color = value; } }
        public bool IsFrozen { get { return m_frozen; } set { AssertWriteEnabled(); m_frozen = value; } }
        public bool IsLocked { get { return m_locked; } set { AssertWriteEnabled(); m_locked = value; } }
        public bool IsOff { get { return m_off; } set { AssertWriteEnabled(); m_off = value; } }
        public bool IsHidden { get { return m_hidden; } set { AssertWriteEnabled(); m_hidden = value; } }
        public ObjectId LinetypeObjectId { get; set; }
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public string Description { get; set; } = "";
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        internal readonly List<ObjectId> m_ids = new List<ObjectId>();
        ObjectId m_drawOrder;
        public Point3d Origin { get; set; }
        /// <summary>
        /// Any name starting with '*' counts here, so anonymous blocks would too; in AutoCAD only
        /// the model space and paper space layout blocks are layouts.
        /// </summary>
        public bool IsLayout => Name.StartsWith("*");
        public ObjectId AppendEntity(Entity entity)
        {
            AssertWriteEnabled();
            if (entity.m_db != null) throw new AcException(ErrorStatus.AlreadyInDb);
            m_db.AddObject(entity, ObjectId);
            entity.DefaultLayer(m_db);
            m_ids.Add(entity.ObjectId);
            return entity.ObjectId;
        }
        public ObjectId DrawOrderTableId
        {
            get
            {
                if (m_drawOrder.IsNull) { var t = new DrawOrderTable { m_block = this }; m_db.AddObject(t, ObjectId); t.m_newObject = false; m_drawOrder = t.ObjectId; }
                return m_drawOrder;
            }
        }
        public IEnumerator<ObjectId> GetEnumerator() => m_ids.Where(i => !i.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RegAppTableRecord : SymbolTableRecord { }
    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; } = "";
        public double TextSize { get; set; }
    }
    public class LinetypeTableRecord : SymbolTableRecord { }

    /// <summary>Current view of a document (what a zoom sets).</summary>
    public class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; } = 1;
        public double Width { get; set; } = 1;
        public Point3d Target { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
    }

    /// <summary>Gives the working database to code that asks for it without a document.</summary>
    public static class HostServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    /// <summary>An in-memory drawing: objects by id, its symbol tables and transactions.</summary>
    public class Database : IDisposable
    {
        readonly Dictionary<long, DBObject> m_objects = new Dictionary<long, DBObject>();
        ObjectId m_clayer;

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            BlockTableId = AddObject(new BlockTable(), ObjectId.Null);
            LayerTableId = AddObject(new LayerTable(), ObjectId.Null);
            RegAppTableId = AddObject(new RegAppTable(), ObjectId.Null);
            TextStyleTableId = AddObject(new TextStyleTable(), ObjectId.Null);
            LinetypeTableId = AddObject(new LinetypeTable(), ObjectId.Null);
            NamedObjectsDictionaryId = AddObject(new DBDictionary(), ObjectId.Null);
            if (buildDefaultDrawing)
            {
                m_clayer = AddRecord(LayerTableId, new LayerTableRecord(), "0");
                CurrentSpaceId = AddRecord(BlockTableId, new BlockTableRecord(), BlockTableRecord.ModelSpace);
                AddRecord(BlockTableId, new BlockTableRecord(), BlockTableRecord.PaperSpace);
                AddRecord(RegAppTableId, new RegAppTableRecord(), "ACAD");
                Textstyle = AddRecord(TextStyleTableId, new TextStyleTableRecord(), "Standard");
                foreach (var lt in new[] { "ByBlock", "ByLayer", "Continuous" }) AddRecord(LinetypeTableId, new LinetypeTableRecord(), lt);
            }
            // A new database becomes the working database when none is set; AutoCAD does not
            // change the working database when one is constructed.
            if (HostServices.WorkingDatabase == null) HostServices.WorkingDatabase = this;
        }

        ObjectId AddRecord(ObjectId tableId, SymbolTableRecord r, string name)
        {
            var t = (SymbolTable)Find(tableId.OldId);
            r.Name = name;
            AddObject(r, tableId);
            r.m_newObject = false;
            t.m_ids.Add(r.ObjectId);
            return r.ObjectId;
        }

        internal ObjectId AddObject(DBObject o, ObjectId owner)
        {
            long id;
            lock (ObjectId.s_owner) { id = ++ObjectId.s_next; ObjectId.s_owner[id] = this; }
            // a new object stays open for write until its transaction ends
            o.m_db = this; o.m_id = id; o.m_owner = owner; o.m_write = TransactionManager.TopTransaction != null;
            m_objects[id] = o;
            TransactionManager.Added(o);
            return o.ObjectId;
        }

        internal void RemoveObject(DBObject o)
        {
            m_objects.Remove(o.m_id);
            var owner = o.m_owner.IsNull ? null : Find(o.m_owner.OldId);
            if (owner is SymbolTable st) st.m_ids.Remove(o.ObjectId);
            if (owner is BlockTableRecord b) b.m_ids.Remove(o.ObjectId);
            o.m_db = null; o.m_id = 0;
        }

        internal DBObject Find(long id) => m_objects.TryGetValue(id, out var o) ? o : null;
        internal LayerTable Layers => (LayerTable)Find(LayerTableId.OldId);
        internal string ClayerName => (Find(m_clayer.OldId) as LayerTableRecord)?.Name ?? "0";

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId RegAppTableId { get; }
        public ObjectId TextStyleTableId { get; }
        public ObjectId LinetypeTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        public ObjectId CurrentSpaceId { get; private set; }
        public ObjectId Textstyle { get; set; }

        /// <summary>Extents of the model space entities (what a zoom to extents shows).</summary>
        public Point3d Extmin => Extents().MinPoint;
        /// <summary>
        /// Both extents are computed from the current entities on each read, and an empty space
        /// gives the origin; AutoCAD reads stored header values, which for an empty drawing are
        /// 1e20 for the minimum and -1e20 for the maximum.
        /// </summary>
        public Point3d Extmax => Extents().MaxPoint;
        Extents3d Extents()
        {
            var ms = Find(CurrentSpaceId.OldId) as BlockTableRecord;
            var pts = ms == null ? new List<Point3d>() : ms.Select(i => Find(i.OldId)).OfType<Entity>().SelectMany(e => e.Points()).ToList();
            if (pts.Count == 0) return new Extents3d(Point3d.Origin, Point3d.Origin);
            return new Extents3d(new Point3d(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z)), new Point3d(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z)));
        }
        public string Filename { get; private set; } = "";
        public ObjectId Clayer
        {
            get { return m_clayer; }
            set
            {
                var l = Find(value.OldId) as LayerTableRecord;
                if (l == null || l.IsErased) throw new AcException(ErrorStatus.KeyNotFound);
                if (l.IsFrozen) throw new AcException(ErrorStatus.InvalidInput);
                m_clayer = value;
            }
        }

        /// <summary>COM view of this database.</summary>
        public object AcadDatabase => new ComDatabase(this);
        sealed class ComDatabase : Interop.Common.AcadDatabase
        {
            readonly Database m_db;
            public ComDatabase(Database db) { m_db = db; }
            public string Name => m_db.Filename;
        }

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = m_objects.ContainsKey(handle.Value) ? new ObjectId(handle.Value) : ObjectId.Null;
            return !id.IsNull;
        }

        /// <summary>
        /// createIfNotFound is ignored and a missing handle always throws; AutoCAD can create an id
        /// for it when asked.
        /// </summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle handle, int reserved)
        {
            if (!TryGetObjectId(handle, out var id)) throw new AcException(ErrorStatus.KeyNotFound);
            return id;
        }

        /// <summary>No DWG reader here: a drawing file opens as an empty default drawing.</summary>
        public void ReadDwgFile(string fileName, System.IO.FileShare share, bool allowCPConversion, string password)
        {
            if (!System.IO.File.Exists(fileName)) throw new AcException(ErrorStatus.FileNotFound);
            Filename = fileName;
            if (CurrentSpaceId.IsNull)
            {
                m_clayer = AddRecord(LayerTableId, new LayerTableRecord(), "0");
                CurrentSpaceId = AddRecord(BlockTableId, new BlockTableRecord(), BlockTableRecord.ModelSpace);
            }
        }

        /// <summary>Defines block <paramref name="blockName"/> from the model space of <paramref name="source"/>.</summary>
        public ObjectId Insert(string blockName, Database source, bool preserveSourceDatabase)
        {
            // Only model space entities and their layer names are copied, and
            // preserveSourceDatabase is ignored; AutoCAD's Insert also brings the text styles,
            // linetypes, nested block definitions and other objects those entities depend on.
            var bt = (BlockTable)Find(BlockTableId.OldId);
            var btr = new BlockTableRecord();
            btr.Name = blockName;
            bool had = bt.m_write; bt.m_write = true;
            var id = bt.Add(btr);
            bt.m_write = had;
            btr.m_write = true;
            var src = source.Find(source.CurrentSpaceId.OldId) as BlockTableRecord;
            if (src != null)
                foreach (var eid in src)
                {
                    var e = (Entity)source.Find(eid.OldId);
                    var c = e.CopyForBlock();
                    c.m_db = null;
                    btr.AppendEntity(c);
                    if (!Layers.Has(c.Layer)) { var lr = new LayerTableRecord(); lr.Name = c.Layer; AddObject(lr, LayerTableId); Layers.m_ids.Add(lr.ObjectId); }
                }
            btr.m_write = TransactionManager.TopTransaction != null;
            return id;
        }

        /// <summary>
        /// This does nothing, so the database's objects stay reachable through their ids, unlike
        /// AutoCAD, where disposing frees the database.
        /// </summary>
        public void Dispose() { }
    }

    public class TransactionManager
    {
        readonly Database m_db;
        readonly List<Transaction> m_stack = new List<Transaction>();
        internal TransactionManager(Database db) { m_db = db; }
        public Transaction StartTransaction() { var t = new Transaction(this); m_stack.Add(t); return t; }
        public Transaction StartOpenCloseTransaction() => StartTransaction();
        public Transaction TopTransaction => m_stack.Count == 0 ? null : m_stack[m_stack.Count - 1];
        public int NumberOfActiveTransactions => m_stack.Count;
        internal void End(Transaction t) { m_stack.Remove(t); }
        internal void Added(DBObject o) { TopTransaction?.m_added.Add(o); }
        internal void Snapshot(DBObject o) { var t = TopTransaction; if (t != null && !t.m_snaps.ContainsKey(o)) t.m_snaps[o] = o.CloneShallow(); }

        internal DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull) throw new AcException(ErrorStatus.NullObjectId);
            var o = m_db.Find(id.OldId);
            if (o == null) throw new AcException(ErrorStatus.KeyNotFound);
            if (o.IsErased && !openErased) throw new AcException(ErrorStatus.WasErased);
            if (mode == OpenMode.ForWrite) o.UpgradeOpen();
            TopTransaction?.m_opened.Add(o);
            return o;
        }
    }

    /// <summary>Opens objects; Commit keeps the changes, Dispose without Commit undoes them.</summary>
    public class Transaction : IDisposable
    {
        readonly TransactionManager m_tm;
        internal readonly List<DBObject> m_added = new List<DBObject>();
        internal readonly Dictionary<DBObject, DBObject> m_snaps = new Dictionary<DBObject, DBObject>();
        internal readonly HashSet<DBObject> m_opened = new HashSet<DBObject>();
        bool m_done;
        internal Transaction(TransactionManager tm) { m_tm = tm; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => m_tm.GetObject(id, mode, openErased);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var o = m_tm.GetObject(id, OpenMode.ForRead, openErased);
            if (mode == OpenMode.ForWrite) { if (!forceOpenOnLockedLayer) o.UpgradeOpen(); else { m_tm.Snapshot(o); o.m_write = true; } }
            return o;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add && obj.m_db == null) throw new AcException(ErrorStatus.NullObjectId);
            if (!m_added.Contains(obj)) m_added.Add(obj);
        }

        public void Commit()
        {
            if (m_done) throw new InvalidOperationException("transaction already ended");
            m_done = true;
            m_tm.End(this);
            var parent = m_tm.TopTransaction;
            if (parent != null)
            {
                // nested: the outer transaction now owns the changes
                parent.m_added.AddRange(m_added);
                foreach (var kv in m_snaps) if (!parent.m_snaps.ContainsKey(kv.Key)) parent.m_snaps[kv.Key] = kv.Value;
                foreach (var o in m_opened) parent.m_opened.Add(o);
                return;
            }
            foreach (var o in m_added) { o.m_newObject = false; o.m_write = false; }
            // Modified fires once for each object opened for write, and only at the outermost
            // commit; AutoCAD raises it when each modified object is closed.
            foreach (var o in m_snaps.Keys) o.RaiseModified();
            foreach (var o in m_opened) o.m_write = false;
        }

        public void Abort()
        {
            if (m_done) return;
            m_done = true;
            m_tm.End(this);
            foreach (var kv in m_snaps) if (kv.Key.m_db != null) kv.Key.RestoreFrom(kv.Value);
            for (int i = m_added.Count - 1; i >= 0; i--) if (m_added[i].m_db != null) m_added[i].m_db.RemoveObject(m_added[i]);
            foreach (var o in m_opened) o.m_write = false;
        }

        public void Dispose() { Abort(); }
    }
}
