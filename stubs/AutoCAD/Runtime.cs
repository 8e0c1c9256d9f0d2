// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime (acdbmgd/acmgd): command attributes, errors, progress meter.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus { OK = 0, KeyNotFound = 52, NotOpenForWrite = 86, WasErased = 84, DuplicateRecordName = 157, OnLockedLayer = 48, InvalidInput = 5, FileNotFound = 74, NullObjectId = 64, AlreadyInDb = 8 }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base(status.ToString()) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; }
    }

    [Flags]
    public enum CommandFlags { Modal = 0, Transparent = 1, UsePickSet = 2, Redraw = 4, NoPerspective = 8, NoMultiple = 16, NoTileMode = 32, NoPaperSpace = 64, Session = 0x200000, NoHistory = 0x4000000 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, CommandFlags.Modal) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(null, globalName, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) { GroupName = groupName; GlobalName = globalName; Flags = flags; }
        public string GroupName { get; }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    /// <summary>Status-bar progress meter: keeps its text, limit and position.</summary>
    public class ProgressMeter : IDisposable
    {
        public string Text { get; private set; }
        public int Limit { get; private set; }
        public int Position { get; private set; }
        public bool Running { get; private set; }
        public void Start(string text) { Text = text; Position = 0; Running = true; }
        public void SetLimit(int max) { Limit = max; }
        public void MeterProgress() { if (Position < Limit) Position++; }
        public void Stop() { Running = false; }
        public void Dispose() { Stop(); }
    }

    /// <summary>Runtime class of an object: its managed name and DXF name.</summary>
    public sealed class RXClass
    {
        RXClass(string name, string dxf) { Name = name; DxfName = dxf; }
        public string Name { get; }
        public string DxfName { get; }
        /// <summary>
        /// Each call builds a new RXClass, so two results are never == here, unlike AutoCAD, which
        /// hands back the one registered class.
        /// </summary>
        public static RXClass GetClass(Type t) => new RXClass("AcDb" + t.Name, DatabaseServices.DBObject.DxfNameOf(t));
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>Base of everything that can be drawn (nothing is drawn here).</summary>
    public abstract class Drawable : IDisposable
    {
        public virtual void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.GraphicsSystem
{
    /// <summary>Graphics system manager: there is no screen here.</summary>
    public sealed class Manager { }
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>Internal utilities.</summary>
    public static class Utils
    {
        /// <summary>Gives focus to the drawing window: there is none here.</summary>
        public static void SetFocusToDwgView() { }
    }
}

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>COM view of a drawing database.</summary>
    public interface AcadDatabase
    {
        string Name { get; }
    }
}

namespace Autodesk.AutoCAD.Interop
{
    /// <summary>COM view of the application.</summary>
    public interface AcadApplication
    {
        string Version { get; }
    }
}
