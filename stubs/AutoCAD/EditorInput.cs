// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput (acmgd): an editor whose prompts take their answers
// from a queue (filled by the example or test) and that records every message and command it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// Each Get method pulls one queued answer through Next, which turns a wrong-typed answer into
    /// Error and an empty queue into Cancel; the method then wraps the value and status in a result
    /// object, while selections are checked against live, unerased entities and an optional filter.
    /// </summary>
    public enum PromptStatus { None = 5000, Modeless = 5027, Other = 5028, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string s) { Status = status; StringResult = s; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status, null) { Value = value; }
        public Point3d Value { get; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value) : base(status, null) { Value = value; }
        public double Value { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, int value) : base(status, null) { Value = value; }
        public int Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id, Point3d picked) : base(status, null) { ObjectId = id; PickedPoint = picked; }
        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }
        public SelectionSet Value { get; }
    }

    public class SelectionSet
    {
        readonly ObjectId[] m_ids;
        internal SelectionSet(ObjectId[] ids) { m_ids = ids; }
        public int Count => m_ids.Length;
        public ObjectId[] GetObjectIds() => (ObjectId[])m_ids.Clone();
    }

    public class SelectionFilter
    {
        public SelectionFilter(TypedValue[] value) { Values = value ?? new TypedValue[0]; }
        internal TypedValue[] Values { get; }

        /// <summary>
        /// Only the entity-type, layer, block-name and color codes are tested here; any other code,
        /// including grouping operators, is skipped and passes, whereas AutoCAD applies every
        /// filter code.
        /// </summary>
        internal bool Accepts(Entity e)
        {
            foreach (var v in Values)
            {
                string pattern = Convert.ToString(v.Value);
                switch (v.TypeCode)
                {
                    case (short)DxfCode.Start: if (!Match(e.DxfName, pattern)) return false; break;
                    case (short)DxfCode.LayerName: if (!Match(e.Layer, pattern)) return false; break;
                    case (short)DxfCode.BlockName: if (!(e is BlockReference b) || !Match(b.Name, pattern)) return false; break;
                    case (short)DxfCode.Color: if (e.ColorIndex != Convert.ToInt32(v.Value)) return false; break;
                }
            }
            return true;
        }

        /// <summary>AutoCAD wild-card match: comma-separated alternatives, * and ?, case-insensitive.</summary>
        static bool Match(string value, string pattern)
        {
            return pattern.Split(',').Any(p => Regex.IsMatch(value ?? "", "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
        }
    }

    public class PromptOptions
    {
        public PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public bool AllowNone { get; set; }
        public bool AppendKeywordsToMessage { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class KeywordCollection : List<string>
    {
        /// <summary>
        /// The local name is dropped in this stub, whereas AutoCAD keeps both the global and the
        /// local name of a keyword.
        /// </summary>
        public void Add(string globalName, string localName) { Add(globalName); }
        public string Default { get; set; }
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public bool UseBasePoint { get; set; }
        public Point3d BasePoint { get; set; }
        public bool UseDashedLine { get; set; }
    }

    public class PromptEntityOptions : PromptOptions
    {
        internal readonly List<Type> m_allowed = new List<Type>();
        public PromptEntityOptions(string message) : base(message) { }
        public void SetRejectMessage(string message) { RejectMessage = message; }
        public string RejectMessage { get; private set; }
        /// <summary>
        /// The exact-match flag is ignored, so subclasses of the type are always accepted, whereas
        /// AutoCAD rejects them when exactMatch is true.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) { m_allowed.Add(type); }
    }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
        public bool AllowDuplicates { get; set; }
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class PromptDoubleOptions : PromptOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }
        public double DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
        public bool AllowNegative { get; set; } = true;
        public bool AllowZero { get; set; } = true;
    }

    public class PromptIntegerOptions : PromptOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }
        public int DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
    }

    [Flags]
    public enum UserInputControls { Accept3dCoordinates = 0x80, NoZeroResponseAccepted = 0x10, NullResponseAccepted = 0x20, AcceptMouseUpAsPoint = 0x100 }

    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2, OtherString = 3 }

    public class JigPromptPointOptions : PromptPointOptions
    {
        public JigPromptPointOptions(string message) : base(message) { }
        public JigPromptPointOptions() : base("") { }
        public UserInputControls UserInputControls { get; set; }
    }

    public class JigPrompts
    {
        readonly Editor m_ed;
        internal JigPrompts(Editor ed) { m_ed = ed; }
        public PromptPointResult AcquirePoint(JigPromptPointOptions options) => m_ed.GetPoint(options);
    }

    public abstract class Jig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
        internal abstract bool DoUpdate();
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity) { Entity = entity; }
        protected Entity Entity { get; }
        public Entity GetEntity() => Entity;
        protected abstract bool Update();
        internal override bool DoUpdate() => Update();
    }

    /// <summary>
    /// The command line. Prompts take their answers from <see cref="Answers"/>: a Point3d for points, an ObjectId
    /// for entities, ObjectId[] for selections, a string, double or int for those prompts, or a PromptStatus to
    /// give that status. An empty queue cancels. Messages and commands are kept in <see cref="Messages"/> and
    /// <see cref="Commands"/>.
    /// </summary>
    public sealed class Editor
    {
        readonly Document m_doc;
        ObjectId[] m_implied = new ObjectId[0];
        internal Editor(Document doc) { m_doc = doc; }

        public Queue<object> Answers { get; } = new Queue<object>();
        public List<string> Messages { get; } = new List<string>();
        public List<string> Prompts { get; } = new List<string>();
        public List<string> Commands { get; } = new List<string>();
        public ViewTableRecord CurrentView { get; private set; } = new ViewTableRecord();
        public int Regens { get; private set; }
        public Document Document => m_doc;

        public void WriteMessage(string message) { Messages.Add(message); }
        public void WriteMessage(string format, params object[] args) { Messages.Add(string.Format(format, args)); }

        bool Next<T>(string prompt, out T value, out PromptStatus status)
        {
            Prompts.Add(prompt);
            value = default(T);
            if (Answers.Count == 0) { status = PromptStatus.Cancel; return false; }
            var a = Answers.Dequeue();
            if (a is PromptStatus s) { status = s; return false; }
            if (a is T t) { value = t; status = PromptStatus.OK; return true; }
            status = PromptStatus.Error;
            return false;
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            Next(options.Message, out Point3d p, out var st);
            return new PromptPointResult(st, p);
        }

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            if (!Next(options.Message, out ObjectId id, out var st)) return new PromptEntityResult(st, ObjectId.Null, Point3d.Origin);
            var o = id.Object;
            if (o == null || o.IsErased || !(o is Entity)) return new PromptEntityResult(PromptStatus.Error, ObjectId.Null, Point3d.Origin);
            if (options.m_allowed.Count > 0 && !options.m_allowed.Any(t => t.IsInstanceOfType(o)))
            {
                WriteMessage(options.RejectMessage ?? "");
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null, Point3d.Origin);
            }
            var pts = ((Entity)o).Points().ToList();
            // The picked point is the entity's first point, not where the user clicked as in
            // AutoCAD.
            return new PromptEntityResult(PromptStatus.OK, id, pts.Count > 0 ? pts[0] : Point3d.Origin);
        }

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));
        public PromptResult GetString(PromptStringOptions options)
        {
            Next(options.Message, out string s, out var st);
            return new PromptResult(st, s);
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            Next(options.Message, out string s, out var st);
            if (st == PromptStatus.OK && !options.Keywords.Contains(s, StringComparer.OrdinalIgnoreCase)) st = PromptStatus.Error;
            return new PromptResult(st, s);
        }

        /// <summary>
        /// AllowNegative, AllowZero and the default value are ignored here, whereas AutoCAD
        /// re-prompts on a disallowed value and returns the default on Enter.
        /// </summary>
        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            Next(options.Message, out double d, out var st);
            return new PromptDoubleResult(st, d);
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            Next(options.Message, out int i, out var st);
            return new PromptIntegerResult(st, i);
        }

        IEnumerable<Entity> AllEntities()
        {
            var db = m_doc.Database;
            var bt = (BlockTable)db.Find(db.BlockTableId.OldId);
            var ms = (BlockTableRecord)db.Find(bt[BlockTableRecord.ModelSpace].OldId);
            return ms.Select(id => db.Find(id.OldId)).OfType<Entity>().Where(e => !e.IsErased);
        }

        public PromptSelectionResult SelectAll() => SelectAll(null);
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            var ids = AllEntities().Where(e => filter == null || filter.Accepts(e)).Select(e => e.ObjectId).ToArray();
            return ids.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options) => GetSelection(options, null);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            if (!Next(options.MessageForAdding, out ObjectId[] ids, out var st)) return new PromptSelectionResult(st, null);
            var ok = ids.Where(i => i.Object is Entity e && !e.IsErased && (filter == null || filter.Accepts(e))).ToArray();
            if (options.SingleOnly) ok = ok.Take(1).ToArray();
            return ok.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ok));
        }

        public PromptSelectionResult SelectImplied() => m_implied.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(m_implied));
        public void SetImpliedSelection(ObjectId[] ids) { m_implied = ids ?? new ObjectId[0]; }

        /// <summary>Runs a jig with the next queued point.</summary>
        public PromptResult Drag(Jig jig)
        {
            var st = jig.Sampler(new JigPrompts(this));
            if (st == SamplerStatus.Cancel) return new PromptResult(PromptStatus.Cancel, null);
            jig.DoUpdate();
            return new PromptResult(PromptStatus.OK, null);
        }

        public ViewTableRecord GetCurrentView() => new ViewTableRecord { CenterPoint = CurrentView.CenterPoint, Height = CurrentView.Height, Width = CurrentView.Width };
        public void SetCurrentView(ViewTableRecord view) { CurrentView = view; }
        /// <summary>
        /// Only a counter is raised, whereas AutoCAD regenerates the drawing.
        /// </summary>
        public void Regen() { Regens++; }
        /// <summary>
        /// The body is empty, whereas AutoCAD redraws the screen.
        /// </summary>
        public void UpdateScreen() { }
        /// <summary>
        /// The command is only recorded as one space-joined line and is never run, unlike AutoCAD,
        /// which executes it.
        /// </summary>
        public void Command(params object[] parameters) { Commands.Add(string.Join(" ", parameters.Select(p => Convert.ToString(p, System.Globalization.CultureInfo.InvariantCulture)))); }
    }
}
