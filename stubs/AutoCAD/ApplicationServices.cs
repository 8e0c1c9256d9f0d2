// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices (acmgd/accoremgd): the application, its
// documents (each with an in-memory database and an editor) and document locks. No window is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public enum DocumentLockMode { NotLocked = 0, AutoWrite = 1, NotLocked2 = 2, Write = 4, ProtectedAutoWrite = 20, Read = 32, ExclusiveWrite = 64 }

    public sealed class DocumentLock : IDisposable
    {
        readonly Document m_doc;
        bool m_done;
        internal DocumentLock(Document doc) { m_doc = doc; doc.LockCount++; }
        public void Dispose() { if (!m_done) { m_done = true; m_doc.LockCount--; } }
    }

    public sealed class Document
    {
        internal Document(string name)
        {
            Name = name;
            Database = new Database(true, false);
            Editor = new Editor(this);
        }
        public string Name { get; }
        public Database Database { get; }
        public Editor Editor { get; }
        public Hashtable UserData { get; } = new Hashtable();
        public int LockCount { get; internal set; }
        public bool IsActive => Application.DocumentManager.MdiActiveDocument == this;
        public DocumentLock LockDocument() => new DocumentLock(this);
        /// <summary>
        /// The mode and command names are ignored: the lock always succeeds and only raises
        /// LockCount, whereas AutoCAD grants the requested mode and can refuse it.
        /// </summary>
        public DocumentLock LockDocument(DocumentLockMode mode, string globalCommandName, string localCommandName, bool promptIfFails) => new DocumentLock(this);

        /// <summary>Queues a command string: recorded in the editor's command list.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) { Editor.Commands.Add(command); }

        public void CloseAndDiscard() { Application.DocumentManager.Close(this); }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document doc) { Document = doc; }
        public Document Document { get; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    /// <summary>Open documents; one drawing is open from the start.</summary>
    public sealed class DocumentCollection : IEnumerable
    {
        readonly List<Document> m_docs = new List<Document>();
        Document m_active;
        int m_count;
        internal DocumentCollection() { Add(""); }

        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public Document MdiActiveDocument
        {
            get { return m_active; }
            set { m_active = value; HostServices.WorkingDatabase = value?.Database; if (value != null) DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value)); }
        }
        public int Count => m_docs.Count;

        /// <summary>Opens a new empty drawing and makes it the active one.</summary>
        public Document Add(string templateFileName)
        {
            // The template name is ignored and every drawing starts from the same default
            // database, unlike AutoCAD, which builds the new drawing from that template.
            var d = new Document("Drawing" + (++m_count) + ".dwg");
            m_docs.Add(d);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(d));
            MdiActiveDocument = d;
            return d;
        }

        internal void Close(Document d)
        {
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(d));
            m_docs.Remove(d);
            if (m_active == d) MdiActiveDocument = m_docs.Count > 0 ? m_docs[m_docs.Count - 1] : null;
        }

        public IEnumerator GetEnumerator() => m_docs.GetEnumerator();
    }

    public sealed class MainWindow
    {
        /// <summary>
        /// This is always zero here, unlike AutoCAD, where it is the handle of the real main
        /// window.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public string Text { get; set; } = "AutoCAD";
    }

    /// <summary>The host application (stand-in): documents, system variables, modal dialogs.</summary>
    public static class Application
    {
        static readonly Dictionary<string, object> s_vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static MainWindow MainWindow { get; } = new MainWindow();
        public static List<string> Alerts { get; } = new List<string>();
        /// <summary>
        /// No variables exist at the start, so an unset name gives null here, while AutoCAD holds
        /// every system variable and throws for a name it does not know.
        /// </summary>
        public static object GetSystemVariable(string name) => s_vars.TryGetValue(name, out var v) ? v : null;
        public static void SetSystemVariable(string name, object value) { s_vars[name] = value; }
        /// <summary>
        /// This only records the message in Alerts; AutoCAD shows a message box.
        /// </summary>
        public static void ShowAlertDialog(string message) { Alerts.Add(message); }
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form form) => form.ShowDialog();
        public static void ShowModelessDialog(System.Windows.Forms.Form form) { form.Show(); }
        public static bool? ShowModalWindow(System.Windows.Window window) => window.ShowDialog();
        public static void ShowModelessWindow(System.Windows.Window window) { window.Show(); }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    /// <summary>accoremgd view of the same application.</summary>
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;
        public static object GetSystemVariable(string name) => ApplicationServices.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) { ApplicationServices.Application.SetSystemVariable(name, value); }
    }
}
